/*
 * Declares how a character defeated by the player becomes gains, in normal, shared and wounded
 * variants. The shared and wounded variants also take divisor settings, and a separate method
 * replaces the gains applied.
 */
using Vellezo.Rlcs.Combat.Settings;

namespace Vellezo.Rlcs.Characters.Defeat
{
    public interface IDefeatByPlayerProcessor
    {
        void Process(IPlayer player, string defeatedNameLocKey, IDefeatedByPlayerFeedback feedbackProducer);
        void ProcessShared(IPlayer player, string defeatedNameLocKey, IDefeatedByPlayerFeedback feedbackProducer, IGainDivisorSettings divisorSettings);
        void ProcessWounded(IPlayer player, string defeatedNameLocKey, IDefeatedByPlayerFeedback feedbackProducer, IGainDivisorSettings divisorSettings);

        void OverrideGains(PlayerGain newGains);
    }
}
