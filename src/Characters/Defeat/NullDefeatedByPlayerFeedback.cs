/*
 * Feedback producer that does nothing, for defeats that report no gains.
 */
namespace Vellezo.Rlcs.Characters.Defeat
{
    public class NullDefeatedByPlayerFeedback : IDefeatedByPlayerFeedback
    {
        public void ProduceFeedback(IPlayer player, IPlayerGain gain) { }
    }
}
