/*
 * Groups a character's three opinions, toward comrades, superior and commander, and restores all
 * of them from saved data.
 */
using Vellezo.Rlcs.Management.Persistence.Data;

namespace Vellezo.Rlcs.Characters.Relationships
{

    public class Opinions
    {
        private Opinion comrades;
        private Opinion superior;
        private Opinion commander;

        public Opinions(Opinion comrades, Opinion superior, Opinion commander)
        {
            Comrades = comrades;
            Superior = superior;
            Commander = commander;
        }

        public Opinion Comrades { get => comrades; set => comrades = value; }
        public Opinion Superior { get => superior; set => superior = value; }
        public Opinion Commander { get => commander; set => commander = value; }

        /// <summary>
        /// Updates the existing Opinion objects in place, so handlers already attached to their
        /// OpinionChanged events stay attached and fire. All three fields must be non-null.
        /// </summary>
        public void OverrideOpinions(SavedOpinions savedOpinions)
        {
            comrades.OverrideOpinion(savedOpinions.Comrades);
            superior.OverrideOpinion(savedOpinions.Superior);
            commander.OverrideOpinion(savedOpinions.Commander);
        }
    }
}
