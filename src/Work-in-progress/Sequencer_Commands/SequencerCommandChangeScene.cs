/*
 * A sequencer command that loads the scene named by its first parameter and then finishes.
 */
using Vellezo.Rlcs.Management;

namespace PixelCrushers.DialogueSystem.SequencerCommands {
    public class SequencerCommandChangeScene : SequencerCommand {
        public void Start() {
            string sceneName = GetParameter(0);
            GameManagementLocator.SceneChanger.LoadScene(sceneName);
            Stop();
        }
    }
}
