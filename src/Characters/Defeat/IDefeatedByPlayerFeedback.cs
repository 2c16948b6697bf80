/*
 * Declares the feedback a player gets after a defeat, and the read-only gain it reports: opinion
 * changes, mood, score and a hidden-score flag.
 */
namespace Vellezo.Rlcs.Characters.Defeat
{
    public interface IDefeatedByPlayerFeedback
    {
        void ProduceFeedback(IPlayer player, IPlayerGain gain);
    }

    public interface IPlayerGain
    {
        int CommanderOp { get; }
        int ComradesOp { get; }
        bool HiddenScore { get; }
        int Mood { get; }
        int Score { get; }
        int SuperiorOp { get; }
    }
}
