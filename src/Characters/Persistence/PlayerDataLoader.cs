/*
 * Restores a player from a SavedPlayer by pushing each saved field into the matching player
 * component through its Override or LoadData method. It mirrors PlayerDataSaver.SaveData, so a
 * field added to one side must be added to the other.
 */
using Vellezo.Rlcs.Management.Persistence.Data;

namespace Vellezo.Rlcs.Characters.Persistence
{
    public static class PlayerDataLoader
    {
        /// <summary>
        /// The player is changed in place; a null data throws at the first field access.
        /// </summary>
        public static void LoadData(IPlayer player, SavedPlayer data)
        {
            player.SetPlayerName(data.PlayerName);

            player.Rank.OverrideRank(data.Rank);
            player.Rank.OverrideAcies(data.Acies);
            player.OverrideScrt(data.Scrt);
            player.Money.OverrideMoney(data.Wealth);

            player.Attributes.OverrideAttributes(data.Attributes);
            player.ExercisableAttributesStartingValues.OverrideValues(data.InitialAttributes);
            player.Skills.OverrideSkills(data.Skills);
            player.Stats.OverrideStats(data.Stats);
            player.OverrideOpinions(data.Opinions);

            player.UsedHappenings.LoadData(data.UsedHappenings);
            player.ActivityTracker.LoadData(data.ActivityTracker);
            player.DefeatedEnemies.LoadData(data.DefeatedEnemies);

            player.PlayerEnhancement.LoadData(data.PlayerEnhancement);
        }
    }
}
