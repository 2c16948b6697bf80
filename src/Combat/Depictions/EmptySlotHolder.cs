/*
 * Read-only holder asset for five placeholder sprites, one per equipment slot: helmet, armor,
 * leggings, weapon and shield. The sprites are assigned in the Inspector and serialized with the
 * asset; nothing in this class sets or checks them at runtime.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Depictions
{
    public class EmptySlotHolder : ScriptableObject
    {
        [SerializeField]
        private Sprite emptyHelmet;

        [SerializeField]
        private Sprite emptyArmor;

        [SerializeField]
        private Sprite emptyLeggings;

        [SerializeField]
        private Sprite emptyWeapon;

        [SerializeField]
        private Sprite emptyShield;

        public Sprite EmptyHelmet => emptyHelmet;
        public Sprite EmptyArmor => emptyArmor;
        public Sprite EmptyLeggings => emptyLeggings;
        public Sprite EmptyWeapon => emptyWeapon;
        public Sprite EmptyShield => emptyShield;

        #region Private Methods

        private void OnValidate()
        {
        }

        #endregion Private Methods
    }
}
