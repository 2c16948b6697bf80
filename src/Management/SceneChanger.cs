/*
 * Changes scenes by passing the scene name and the serialized load operator to the level loader,
 * which carries out the load.
 */
namespace Vellezo.Rlcs.Management {
    using Vellezo.Rlcs.Management.LevelLoading;
    using UnityEngine;

    public class SceneChanger : MonoBehaviour, ISceneChanger {
        [SerializeField]
        private SceneChangeLoadOperator sceneChangeHelper;
        [SerializeField]
        private LevelLoader levelLoader;

        public void LoadScene(string sceneName) {
            this.levelLoader.Load(sceneName, this.sceneChangeHelper);
        }

        private void OnValidate() {
        }
    }
}
