namespace Vellezo.Rlcs.Management
{
    /// <summary>
    /// 
    /// PATTERNS: ADAPTER
    /// </summary>
    public interface ISceneChanger
    {
        /// <summary>
        /// Scenes are loaded by their name string.
        /// </summary>
        void LoadScene(string sceneName);
    }
}
