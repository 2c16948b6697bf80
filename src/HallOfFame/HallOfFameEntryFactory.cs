using Vellezo.Rlcs.Characters.Decorations.Persistence;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.GameOver.Points;
using Vellezo.Rlcs.Management.Persistence.Data;

namespace Vellezo.Rlcs.HallOfFame {
    /// <summary>
    /// Factory to make saved entries for the Hall of Fame.
    /// </summary>
    public class HallOfFameEntryFactory {
        /// <summary>
        /// Makes the Hall of Fame entry for the game that is over.
        /// </summary>
        /// <param name="player">Player that is currently playing.</param>
        /// <param name="gameOverReason">Reason why the current game is over.</param>
        /// <param name="gameOverDescriptionLocKey">Loc key that describes what happened on the game over.</param>
        /// <returns>The Hall of Fame entry, with scores for Vanquished, Decorations, Rank, and Retirement.</returns>
        public HallOfFameEntry MakeEntry(IPlayer player, SavedGameOverReason gameOverReason,
            string gameOverDescriptionLocKey) {
            // The score is calculated from the player as it stands when this runs, so the entry
            // reflects the player's state at that moment.
            var scoreCalculator = new GameScoreCalculator(player);
            EndGameScore score = scoreCalculator.CalculateScore(gameOverReason);

            var vanquishedPoints = score.VanquishedScore;
            var decorationsPoints = score.DecorationsScore;
            var rankPoints = score.RankScore;
            var retirementPoints = score.RetirementScore;

            // Only the four scores go into the table. The EndGameScore itself is not kept in the
            // entry.
            var scoreTable = new HallOfFameEntryScoreTable(vanquishedPoints, decorationsPoints, rankPoints,
                retirementPoints);

            var decorationsSaver = new DecorationsSaver(player.DecorationsCase);
            SavedDecorationsCase savedDecorationsCase = decorationsSaver.SaveDecorations();

            // The defeated, shared and wounded lists all come from one save snapshot, so the three
            // stay consistent with each other.
            SavedVanquishedEnemies saveVan = player.DefeatedEnemies.MakeSaveData();

            HallOfFameEntry entry = new HallOfFameEntry(player.CharName, player.Rank.CurrentRank, player.Scrt,
                savedDecorationsCase, saveVan.DefeatedEnemies, saveVan.SharedDefeatedEnemies,
                saveVan.WoundedDefeatedEnemies, scoreTable, player.Stats.Virtue);

            // The game over reason and its description are set after construction rather than
            // passed to the constructor.
            entry.SetGameOverType(gameOverReason, gameOverDescriptionLocKey);

            return entry;
        }
    }
}
