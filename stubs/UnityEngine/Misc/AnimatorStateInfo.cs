// Stand-in for the Unity engine: AnimatorStateInfo, the animator state a behaviour is told about.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public int shortNameHash;
    }
}
