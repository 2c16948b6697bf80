using System;
using System.Collections.Generic;
using System.Linq;
using Vellezo.Rlcs.Rng;
using Vellezo.Rlcs.Utils;
using UnityEngine;

namespace Vellezo.Rlcs.Equipment.Armors.Cover
{
    /// <summary>
    /// The armor pieces worn over a body part, and the cover they give it.
    /// </summary>
    public class CoveringArmor
    {
        /// <summary>
        /// Picks out the cover a piece gives to this particular body part.
        /// </summary>
        private Func<Armor, float> partCover;
        private float maxCoverAllowed;
        private List<Armor> armorPieces;

        public CoveringArmor(Func<Armor, float> partCover, float maxCoverAllowed)
        {
            this.partCover = partCover;
            this.maxCoverAllowed = maxCoverAllowed;
            armorPieces = new List<Armor>();
        }

        /// <summary>
        /// Cover of all the pieces together, up to the maximum cover allowed.
        /// </summary>
        public float TotalCover { get => Mathf.Min(armorPieces.Sum(partCover), maxCoverAllowed); }

        /// <summary>
        /// Cover missing to reach the maximum cover allowed.
        /// </summary>
        public float LackingCoverPercentage { get => maxCoverAllowed - TotalCover; }

        /// <summary>
        /// Adds a worn piece (none when the slot is empty) if it covers the body part.
        /// </summary>
        public void AddArmorPiece(Armor armor)
        {
            // Pieces giving no cover here are left out. They can never be picked as hit, and they
            // never show in the display values.
            if (armor != null && partCover(armor) > 0)
            {
                armorPieces.Add(armor);
            }
        }

        /// <summary>
        /// Picks the piece that takes a hit, by the cover of each; none when nothing covers the body part.
        /// </summary>
        public Armor SelectHitArmor()
        {
            // Each piece is weighted by the cover it gives this body part.
            List<ProportionValue<Armor>> proportions = armorPieces
                .Select(armor => ProportionValue.Create(partCover(armor), armor))
                .ToList();

            // The ?. turns a null choice into no armor.
            return proportions.ChooseByRandom(RandomLocator.RandomGenerator)?.Value;
        }

        public ProtectionDataPerBodyPart GetProtectionValuesForDisplay()
        {
            // Both lists follow the same piece order, so entry i of each list belongs to the same
            // armor.
            return new ProtectionDataPerBodyPart(armorPieces.Select(armor => armor.DamageProtection).ToList(),
                armorPieces.Select(armor => armor.AntiArmorResistance).ToList());
        }
    }
}
