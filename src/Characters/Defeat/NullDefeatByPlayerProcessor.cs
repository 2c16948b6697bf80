/*
 * No-op IDefeatByPlayerProcessor: every method ignores its arguments, so a defeat handled by it
 * records nothing, changes no player values and produces no feedback.
 */
using Vellezo.Rlcs.Combat.Settings;

namespace Vellezo.Rlcs.Characters.Defeat
{
    public class NullDefeatByPlayerProcessor : IDefeatByPlayerProcessor
    {
        public void OverrideGains(PlayerGain newGains) { }

        public void Process(IPlayer player, string defeatedNameLocKey, IDefeatedByPlayerFeedback feedbackProducer) { }

        public void ProcessShared(IPlayer player, string defeatedNameLocKey, IDefeatedByPlayerFeedback feedbackProducer, IGainDivisorSettings divisorSettings) { }

        public void ProcessWounded(IPlayer player, string defeatedNameLocKey, IDefeatedByPlayerFeedback feedbackProducer, IGainDivisorSettings divisorSettings) { }
    }
}
