using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Campaign;
using Vellezo.Rlcs.Management.Persistence.Data;

namespace Vellezo.Rlcs.GameOver.Points
{
    /// <summary>
    /// Calculates the final score of the player's game.
    /// </summary>
    public class GameScoreCalculator
    {
        /// <summary>
        /// Set once in the constructor; every score is read from it when CalculateScore runs, not
        /// when the calculator is built.
        /// </summary>
        private IPlayer player;

        public GameScoreCalculator(IPlayer player)
        {
            this.player = player;
        }

        /// <summary>
        /// Scores vanquished enemies, decorations and rank; the campaigns fought count only for a retired player.
        /// </summary>
        public EndGameScore CalculateScore(SavedGameOverReason gameOverReason)
        {
            // A new CampaignHandler is created on every call.
            int retirementScore = gameOverReason == SavedGameOverReason.Retired ? new CampaignHandler().CampaignScore() : 0;

            return new EndGameScore(player.DefeatedEnemies.Score, player.DecorationsCase.GetTotalDecorationsScore(),
                player.Rank.CurrentRankScore, retirementScore);
        }
    }
}
