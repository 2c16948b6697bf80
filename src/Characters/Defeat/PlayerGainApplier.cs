/*
 * Adds a gain's values to a player's score, opinions and mood, and supplies the round-up rule for
 * divided gains.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Defeat
{
    public static class PlayerGainApplier
    {
        public static void Apply(IPlayer player, IPlayerGain gains)
        {
            // A null ScoreMeter skips only the score; opinions and mood still change.
            player.ScoreMeter?.AddScore(gains.Score, gains.HiddenScore);

            player.PlayerOpinions.Comrades.Score += gains.ComradesOp;
            player.PlayerOpinions.Superior.Score += gains.SuperiorOp;
            player.PlayerOpinions.Commander.Score += gains.CommanderOp;

            player.Stats.Mood += gains.Mood;
        }

        public static int ApplyDivisorToGainValue(int gainValue, float divisor)
        {
            // Rounds up: 7 / 2 = 3.5 becomes 4, and -7 / 2 = -3.5 becomes -3.
            return Mathf.CeilToInt(gainValue / divisor);
        }
    }
}
