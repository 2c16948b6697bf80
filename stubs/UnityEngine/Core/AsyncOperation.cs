// Stand-in for the Unity engine: AsyncOperation, a background operation (here, a scene load) a coroutine can wait for.
namespace UnityEngine
{
    /// <summary>
    /// Unity's completed event is absent here.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }

        public float progress { get; internal set; }

        // While false, a scene load stops at progress 0.9 and the scene is not switched.
        public bool allowSceneActivation { get; set; } = true;
    }
}
