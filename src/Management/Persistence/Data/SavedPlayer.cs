using Vellezo.Rlcs.Characters.Attributes;
using Vellezo.Rlcs.Characters.Trackers;
using Vellezo.Rlcs.Common;
using Vellezo.Rlcs.Management.Persistence.Data.Items;
using UnityEngine;

namespace Vellezo.Rlcs.Management.Persistence.Data
{
    /// <summary>
    /// Contains everything the game needs to save.
    /// This structure can be serialized and saved.
    /// 
    /// Requirements per field:
    /// - Must be system serializable types
    /// - May not refer to another game-object type
    /// Things like game-objects are not serializable, so they need substitutes and construction of these objects
    /// when loading the saved game.
    /// </summary>
    [System.Serializable]
    public class SavedPlayer
    {
        /// <summary>
        /// The field names are the serialized keys, so renaming one makes data written under the
        /// old name load as the default.
        /// </summary>
        [SerializeField]
        private string playerName;
        [SerializeField]
        private int rank;
        [SerializeField]
        private string acies;
        [SerializeField]
        private string scrt;
        [SerializeField]
        private int wealth;
        /// <summary>
        /// attributes and initialAttributes are two independent snapshots, and nothing here keeps
        /// them in step.
        /// </summary>
        [SerializeField]
        private SimpleAttributesInitializer attributes;
        [SerializeField]
        private SimpleAttributesInitializer initialAttributes;
        [SerializeField]
        private PlayerSavedSkills skills;
        [SerializeField]
        private SavedStats stats;
        [SerializeField]
        private SavedOpinions opinions;
        [SerializeField]
        private SavedUsedHappenings usedHappenings;
        [SerializeField]
        private SavedActivityTracker activityTracker;
        [SerializeField]
        private SavedVanquishedEnemies defeatedEnemies;
        [SerializeField]
        private SavedPlayerEnhancement playerEnhancement;

        public string PlayerName { get => playerName; set => playerName = value; }
        public int Rank { get => rank; set => rank = value; }
        public string Acies { get => acies; set => acies = value; }
        public string Scrt { get => scrt; set => scrt = value; }
        public int Wealth { get => wealth; set => wealth = value; }
        public SimpleAttributesInitializer Attributes { get => attributes; set => attributes = value; }
        public SimpleAttributesInitializer InitialAttributes { get => initialAttributes; set => initialAttributes = value; }
        public SavedStats Stats { get => stats; set => stats = value; }
        public PlayerSavedSkills Skills { get => skills; set => skills = value; }
        public SavedOpinions Opinions { get => opinions; set => opinions = value; }
        public SavedUsedHappenings UsedHappenings { get => usedHappenings; set => usedHappenings = value; }
        public SavedActivityTracker ActivityTracker { get => activityTracker; set => activityTracker = value; }
        public SavedVanquishedEnemies DefeatedEnemies { get => defeatedEnemies; set => defeatedEnemies = value; }
        public SavedPlayerEnhancement PlayerEnhancement
        { 
            // A save with no enhancement reads as all three flags false. That default is not
            // stored back, so until a set, each read returns a new object.
            get => playerEnhancement ?? new SavedPlayerEnhancement(false, false, false); 
            set => playerEnhancement = value;
        }
    }

    /// <summary>
    /// These are some perks in the experiment demo that you can choose from. Not all are seen at the same time (easier to manage this way).
    /// Natural swordsman: Player will have the opportunity to be better with a sword at the start.
    /// Shield master: Player will have the opportunity to be better with a shield at the start.
    /// </summary>
    [System.Serializable]
    public class SavedPlayerEnhancement
    {
        /// <summary>
        /// The properties are read-only, so changing a flag means building a new instance and
        /// assigning it to PlayerEnhancement.
        /// </summary>
        [SerializeField]
        private bool hasSpentPoints = false;
        [SerializeField]
        private bool naturalSwordsman = false;
        [SerializeField]
        private bool shieldMaster = false;

        public bool HasSpentPoints { get => hasSpentPoints; }
        public bool NaturalSwordsman { get => naturalSwordsman; }
        public bool ShieldMaster { get => shieldMaster; }

        /// <summary>
        /// The constructor accepts any combination of flags, including both perks at once, with or
        /// without hasSpentPoints.
        /// </summary>
        public SavedPlayerEnhancement(bool hasSpentPoints, bool naturalSwordsman, bool shieldMaster)
        {
            this.hasSpentPoints = hasSpentPoints;
            this.naturalSwordsman = naturalSwordsman;
            this.shieldMaster = shieldMaster;
        }
    }
}
