/*
 * Inspector-editable asset holding six integer cover values, one per body slot, read through
 * IArmorCover either as a type's default cover or as a per-item override.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Equipment.Armors
{
    [CreateAssetMenu(fileName = "ArmorCover", menuName = "Rlcs/Equipment/Armor/Cover")]
    public class ArmorCover : ScriptableObject, IArmorCover
    {
        [SerializeField] private int head;
        [SerializeField] private int neck;
        [SerializeField] private int torso;
        [SerializeField] private int arm;
        [SerializeField] private int groin;
        [SerializeField] private int leg;

        public int Head { get { return head; } }
        public int Neck { get { return neck; } }
        public int Torso { get { return torso; } }
        public int Arm { get { return arm; } }
        public int Groin { get { return groin; } }
        public int Leg { get { return leg; } }
    }
}
