/*
 * Inspector-editable asset holding an armor's awareness and quickness penalties, read through
 * IArmorPenalty as a type default or as an override.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Equipment.Armors
{
    [CreateAssetMenu(fileName = "ArmorPenalty", menuName = "Rlcs/Equipment/Armor/Penalty")]
    public class ArmorPenalty : ScriptableObject, IArmorPenalty
    {
        [SerializeField]
        private int awareness;

        [SerializeField]
        private int quickness;

        public int Awareness { get { return awareness; } }

        public int Quickness { get { return quickness; } }
    }
}
