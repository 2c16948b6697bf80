using UnityEngine;

namespace Vellezo.Rlcs.Common.Graphics
{
    /// <summary>
    /// Switches the game between fullscreen and windowed mode
    /// </summary>
    [CreateAssetMenu(fileName = "FullscreenSetter", menuName = "Rlcs/Common/FullscreenSetter")]
    public class FullscreenSetter : ScriptableObject
    {
        public void SetScreenMode(bool fullscreen)
        {
            // Unity applies the new mode when the current frame ends, not at once.
            Screen.fullScreen = fullscreen;
        }
    }
}
