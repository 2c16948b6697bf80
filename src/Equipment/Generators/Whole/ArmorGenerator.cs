/*
 * Asset that rolls a randomized armor from one ArmorTypeData template. Each cover slot and both
 * penalties start from the template's default and pass through their own optional generator.
 * Material quality comes from a QualityGenerator weighted by the current player's attributes, and
 * the results go to Armor as overrides. Because all three overrides are always supplied, the
 * resulting Armor prices every category against the template even when nothing changed.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Rng;
using UnityEngine;

namespace Vellezo.Rlcs.Equipment.Generators.Whole
{
    [CreateAssetMenu(fileName = "ArmorGenerator", menuName = "Rlcs/Equipment/Generators/Whole/Armor")]
    public class ArmorGenerator : ScriptableObject
    {
        [SerializeField] private ArmorTypeData baseArmor;

        [Space(10)]
        [SerializeField] private QualityGenerator qualityGen;

        [Space(10)]
        [SerializeField] private CoverGenerator headCoverGen;
        [SerializeField] private CoverGenerator neckCoverGen;
        [SerializeField] private CoverGenerator torsoCoverGen;
        [SerializeField] private CoverGenerator armCoverGen;
        [SerializeField] private CoverGenerator legCoverGen;
        [SerializeField] private CoverGenerator groinCoverGen;

        [Space(10)]
        [SerializeField] private AttributePenaltyGenerator awaPenaltyGen;
        [SerializeField] private AttributePenaltyGenerator qckPenaltyGen;

        /// <summary>
        /// Random draws happen in a fixed order: head, neck, torso, arm, groin, leg, awareness,
        /// quickness, then quality. Reordering these calls changes which armor a given sequence of
        /// random results produces.
        /// </summary>
        public Armor GenerateArmorMod(IRandom random)
        {
            int headCover = GenerateCoverMod(baseArmor.Cover.Head, headCoverGen, random);
            int neckCover = GenerateCoverMod(baseArmor.Cover.Neck, neckCoverGen, random);
            int torsoCover = GenerateCoverMod(baseArmor.Cover.Torso, torsoCoverGen, random);
            int armCover = GenerateCoverMod(baseArmor.Cover.Arm, armCoverGen, random);
            int groinCover = GenerateCoverMod(baseArmor.Cover.Groin, groinCoverGen, random);
            int legCover = GenerateCoverMod(baseArmor.Cover.Leg, legCoverGen, random);

            int awaPenalty = GeneratePenaltyMod(baseArmor.Penalties.Awareness, awaPenaltyGen, random);
            int qckPenalty = GeneratePenaltyMod(baseArmor.Penalties.Quickness, qckPenaltyGen, random);

            int materialQuality = qualityGen.MakeQuality(baseArmor.MaterialQuality, GetPlayerAttributes(),random);

            IArmorCover generatedCover = new PlainArmorCover(headCover, neckCover, torsoCover, armCover, groinCover, legCover);
            IArmorPenalty  generatedPenalty = new PlainArmorPenalty(awaPenalty, qckPenalty);

            return new Armor(baseArmor, generatedCover, materialQuality, generatedPenalty);
        }


        /// <summary>
        /// An unassigned generator leaves the slot at the template value; GeneratePenaltyMod below
        /// treats penalties the same way.
        /// </summary>
        private int GenerateCoverMod(int coverBaseVal, CoverGenerator coverGen, IRandom random)
        {
            if (coverGen != null)
            {
                return coverGen.RollCover(coverBaseVal, random);
            }
            return coverBaseVal;
        }

        private int GeneratePenaltyMod(int penaltyBaseVal, AttributePenaltyGenerator penaltyGen, IRandom random)
        {
            if (penaltyGen != null)
            {
                return penaltyGen.RollPenalty(penaltyBaseVal,random);
            }
            return penaltyBaseVal;
        }

        /// <summary>
        /// Looks up the player through PlayerLocator on every generation and reads its attributes
        /// for the quality roll.
        /// </summary>
        private Characters.Attributes.IAttributeSet GetPlayerAttributes()
        {
            ICharacter player = PlayerLocator.GetPlayer();
            return player.Attributes;
        }
    }
}
