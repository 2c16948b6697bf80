/*
 * Holds three flags about the player's enhancement, all false when created or reset. It converts
 * them to and from SavedPlayerEnhancement for persistence. SkillsEnhancementContainer sets the two
 * skill flags when it applies a selected skill.
 */
using Vellezo.Rlcs.Management.Persistence.Data;

namespace Vellezo.Rlcs.Characters.Enhancement
{
    /// <summary>
    /// Stores info about the player's enhancement.
    /// </summary>
    public class PlayerEnhancement
    {
        private bool hasSpentPoints;
        private bool naturalSwordsman;
        private bool shieldMaster;

        public PlayerEnhancement()
        {
            // Sharing Reset means construction and reset always produce the same all-false state.
            Reset();
        }

        public bool HasSpentPoints
        {
            get => hasSpentPoints;
            set => hasSpentPoints = value;
        }

        public bool NaturalSwordsman
        {
            get => naturalSwordsman;
            set => naturalSwordsman = value;
        }

        public bool ShieldMaster
        {
            get => shieldMaster;
            set => shieldMaster = value;
        }

        public SavedPlayerEnhancement MakeSaveData()
        {
            return new SavedPlayerEnhancement(hasSpentPoints, naturalSwordsman, shieldMaster);
        }

        public void LoadData(SavedPlayerEnhancement savedData)
        {
            // Overwrites all three flags, so no earlier value survives a load.
            hasSpentPoints = savedData.HasSpentPoints;
            naturalSwordsman = savedData.NaturalSwordsman;
            shieldMaster = savedData.ShieldMaster;
        }

        public void Reset()
        {
            hasSpentPoints = false;
            naturalSwordsman = false;
            shieldMaster = false;
        }
    }
}
