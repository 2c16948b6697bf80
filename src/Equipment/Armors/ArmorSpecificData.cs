/*
 * Asset describing one hand-authored armor: a type template plus optional cover, penalty and
 * quality overrides, which MakeArmor turns into an Armor.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Equipment.Armors
{
    [CreateAssetMenu(fileName = "ArmorSpecific", menuName = "Rlcs/Equipment/Armor/Specific")]
    public class ArmorSpecificData : ScriptableObject
    {
        [SerializeField] private ArmorTypeData armorTypeData;

        [SerializeField][Tooltip("This cover, if not null, will override the type values")]
        private ArmorCover armorCover;

        [SerializeField]
        [Tooltip("These penalties, if not null, will override the type values")]
        private ArmorPenalty penalties;

        [SerializeField]
        [Tooltip("This material quality, if not negative, will override the type values. The negative value is a workaround because unity does not serialize nullable integers")]
        private int materialQuality = -1;

        public EquipmentType ArmorType { get { return armorTypeData.ArmorType; } }

        public Armor MakeArmor()
        {
            // A negative serialized quality, including the default of -1, becomes null, so Armor
            // keeps the type's quality. A value of 0 or more overrides it; for example, 2 stays 2.
            return new Armor(armorTypeData, armorCover, materialQuality < 0 ? null : (int?)materialQuality, penalties);
        }
    }
}
