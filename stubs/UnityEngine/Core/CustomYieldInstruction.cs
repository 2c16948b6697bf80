// Stand-in for the Unity engine: CustomYieldInstruction, a coroutine wait that lasts while keepWaiting is true.
namespace UnityEngine
{
    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }
}
