/*
 * Wraps another IPlayerGain and divides each numeric value by a fixed divisor, rounding up. Values
 * are recomputed on every property read, not cached, and HiddenScore passes through unchanged.
 */
namespace Vellezo.Rlcs.Characters.Defeat
{
    public class PlayerGainDivisor : IPlayerGain
    {
        private IPlayerGain baseGain;
        /// <summary>
        /// With divisor 2, a base mood of 5 becomes 3 and a base opinion of -5 becomes -2.
        /// </summary>
        private float divisor;

        public PlayerGainDivisor(IPlayerGain baseGain, float divisor)
        {
            this.baseGain = baseGain;
            this.divisor = divisor;
        }

        public int CommanderOp { get => PlayerGainApplier.ApplyDivisorToGainValue(baseGain.CommanderOp, divisor); }

        public int ComradesOp { get => PlayerGainApplier.ApplyDivisorToGainValue(baseGain.ComradesOp, divisor); }

        public int SuperiorOp { get => PlayerGainApplier.ApplyDivisorToGainValue(baseGain.SuperiorOp, divisor); }

        public bool HiddenScore { get => baseGain.HiddenScore; }

        public int Mood { get => PlayerGainApplier.ApplyDivisorToGainValue(baseGain.Mood, divisor); }
        public int Score { get => PlayerGainApplier.ApplyDivisorToGainValue(baseGain.Score, divisor); }
    }
}
