/*
 * Builds a SavedPlayer snapshot from a live player, which PlayerDataLoader.LoadData reads back.
 * SaveData copies name, rank, acies, Scrt and wealth directly, converts attributes, skills, stats
 * and opinions into save-data types through small helpers, and leaves used happenings, activity,
 * defeated enemies and enhancement to each object's own save method. The set of fields here must
 * match what the loader restores.
 */
using Vellezo.Rlcs.Characters.Attributes;
using Vellezo.Rlcs.Characters.Enhancement;
using Vellezo.Rlcs.Characters.Records;
using Vellezo.Rlcs.Characters.Relationships;
using Vellezo.Rlcs.Characters.Skills;
using Vellezo.Rlcs.Characters.Stats;
using Vellezo.Rlcs.Characters.Trackers;
using Vellezo.Rlcs.Lull.Happenings;
using Vellezo.Rlcs.Management.Persistence.Data;

namespace Vellezo.Rlcs.Characters.Persistence
{
    public static class PlayerDataSaver
    {
        /// <summary>
        /// Each call creates a new SavedPlayer and only reads from the player.
        /// </summary>
        public static SavedPlayer SaveData(IPlayer player)
        {
            return new SavedPlayer()
            {
                PlayerName = player.CharName,
                Rank = player.Rank.CurrentRank,
                Acies = player.Rank.Acies,
                Scrt = player.Scrt,
                Wealth = player.Money.Wealth,

                Attributes = SaveAttributes(player.Attributes),
                InitialAttributes = SaveInitialAttributes(player.ExercisableAttributesStartingValues),
                Skills = SaveSkills(player.Skills),
                Stats = SaveStats(player.Stats),
                Opinions = SaveOpinions(player.PlayerOpinions),

                UsedHappenings = SaveUsedHappenings(player.UsedHappenings),
                ActivityTracker = SaveActivityTracker(player.ActivityTracker),
                DefeatedEnemies = SaveDefeatedEnemies(player.DefeatedEnemies),

                PlayerEnhancement = SavePlayerEnhancement(player.PlayerEnhancement)
            };
        }

        /// <summary>
        /// Arguments follow strength, endurance, constitution, quickness, coordination, charisma,
        /// awareness, intellect, which must match the SimpleAttributesInitializer parameter order.
        /// Quickness and awareness come from their Plain properties, not from Quickness and
        /// Awareness, which AttributeStringRetriever reads.
        /// </summary>
        private static SimpleAttributesInitializer SaveAttributes(IAttributeSet attributes)
        {
            return new SimpleAttributesInitializer(attributes.Strength, attributes.Endurance, attributes.Constitution,
                attributes.QuicknessPlain, attributes.Coordination,
                attributes.Charisma
                , attributes.AwarenessPlain, attributes.Intellect);
        }

        /// <summary>
        /// Starting values reuse the same type and argument order as current attributes, but
        /// quickness and awareness are read from their direct properties here.
        /// </summary>
        private static SimpleAttributesInitializer SaveInitialAttributes(InitialExercisableAttributes initialAttributes)
        {
            return new SimpleAttributesInitializer(initialAttributes.Strength, initialAttributes.Endurance,
                initialAttributes.Constitution, initialAttributes.Quickness, initialAttributes.Coordination, initialAttributes.Charisma, 
                initialAttributes.Awareness, initialAttributes.Intellect);
        }

        private static PlayerSavedSkills SaveSkills(ISkillSet skills)
        {
            // Only the short sword, javelin and shield skills are stored.
            return new PlayerSavedSkills(skills.ShortSword, skills.Javelin, skills.Shield);
        }

        private static SavedStats SaveStats(StatSet stats)
        {
            return new SavedStats(stats.Health, stats.Fatigue, stats.Mood, stats.Virtue);
        }

        /// <summary>
        /// The three groups are stored in comrades, superior, commander order, each keeping its
        /// localization key and score.
        /// </summary>
        private static SavedOpinions SaveOpinions(Opinions opinions)
        {
            SavedOpinion comrades = SaveOpinion(opinions.Comrades);
            SavedOpinion superior = SaveOpinion(opinions.Superior);
            SavedOpinion commander = SaveOpinion(opinions.Commander);

            return new SavedOpinions(comrades, superior, commander);
        }

        private static SavedOpinion SaveOpinion(Opinion opinion)
        {
            return new SavedOpinion(opinion.NameLocalizationKey, opinion.Score);
        }

        /// <summary>
        /// These four helpers hand off to the objects themselves, so their save format is defined
        /// by those types.
        /// </summary>
        private static SavedUsedHappenings SaveUsedHappenings(IUsedHappenings usedHappenings)
        {
            return usedHappenings.GetSaveData();
        }

        private static SavedActivityTracker SaveActivityTracker(ActivityTracker tracker)
        {
            return tracker.MakeSaveData();
        }

        private static SavedVanquishedEnemies SaveDefeatedEnemies(VanquishedEnemiesListing defeatedEnemiesListing)
        {
            return defeatedEnemiesListing.MakeSaveData();
        }

        private static SavedPlayerEnhancement SavePlayerEnhancement(PlayerEnhancement enhancement)
        {
            return enhancement.MakeSaveData();
        }
    }
}
