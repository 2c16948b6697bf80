using UnityEngine;

namespace Vellezo.Rlcs.CustomFields
{
    [System.Serializable]
    public class SceneField
    {
        [SerializeField]
        private Object m_SceneAsset;

        [SerializeField]
        private string m_SceneName = "";
        /// <summary>
        /// Only the name is used at runtime. Converting a null SceneField throws
        /// NullReferenceException.
        /// </summary>
        public string SceneName => m_SceneName;

        // makes it work with the existing Unity methods (LoadLevel/LoadScene)
        public static implicit operator string(SceneField sceneField) => sceneField.SceneName;
    }
}
