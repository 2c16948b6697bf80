/*
 * Pairs a weapon definition with a float chance weight, as an inspector-editable serializable
 * entry rather than a standalone asset.
 */
using System;
using Vellezo.Rlcs.Equipment.Weapons;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Generators.Varieties.Equipment
{
    [Serializable]
    public class WeaponSpecificVariety
    {
        [SerializeField]
        private float chanceWeight;
        [SerializeField]
        private WeaponSpecificData weapon;

        public float ChanceWeight => chanceWeight;

        public WeaponSpecificData Weapon => weapon;
    }
}
