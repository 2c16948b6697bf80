/*
 * Pairs an armor definition with a float chance weight, as an inspector-editable serializable
 * entry rather than a standalone asset.
 */
using System;
using Vellezo.Rlcs.Equipment.Armors;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Generators.Varieties.Equipment
{
    [Serializable]
    public class ArmorSpecificVariety
    {
        [SerializeField]
        private float chanceWeight;
        [SerializeField]
        private ArmorSpecificData armor;
        
        public float ChanceWeight => chanceWeight;

        public ArmorSpecificData Armor => armor;
    }
}
