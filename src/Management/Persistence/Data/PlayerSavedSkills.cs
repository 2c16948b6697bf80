using Vellezo.Rlcs.Characters.Skills;
using System;

namespace Vellezo.Rlcs.Management.Persistence.Data
{
    /// <summary>
    /// All the saved data for the skills that make up a character, and nothing else.
    /// </summary>
    [Serializable]
    public class PlayerSavedSkills : ISkillsInitializer
    {
        /// <summary>
        /// SerializeField lets the serializer write these private fields. The field names are the
        /// stored keys, so renaming one loses its saved value.
        /// </summary>
        [UnityEngine.SerializeField]
        private int shortSword;

        [UnityEngine.SerializeField]
        private int javelin;

        [UnityEngine.SerializeField]
        private int shield;

        /// <summary>
        /// Values are stored as given, with no range or sign checks.
        /// </summary>
        public PlayerSavedSkills(int shortSword, int javelin, int shield)
        {
            this.shortSword = shortSword;
            this.javelin = javelin;
            this.shield = shield;
        }

        #region ISkillsInitializer
        public int ShortSword
        {
            get
            {
                return shortSword;
            }
        }

        public int Javelin
        {
            get
            {
                return javelin;
            }
        }

        public int Shield
        {
            get
            {
                return shield;
            }
        }

        // Not saved: the player's other weapon skills derive from the short sword (PlayerSkillSet).
        public int LongSword => 0;
        public int Polearm => 0;
        public int AxeMace => 0;
        public int Unarmed => 0;
        #endregion
    }
}
