// Stand-in for the Unity engine: LoadSceneMode, how a scene is loaded (only Single is done: the old scene goes).
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }
}
