// Stand-in for the Unity engine: WaitForSecondsRealtime, a coroutine wait in unscaled time.
namespace UnityEngine
{
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        private readonly double until;

        public WaitForSecondsRealtime(float time)
        {
            until = Time.realtimeAsDouble + time;
        }

        public override bool keepWaiting => Time.realtimeAsDouble < until - 1e-9;
    }
}
