/*
 * Serializable IArmorCover built in code; ArmorGenerator uses it to carry rolled slot values
 * instead of an asset.
 */
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Equipment.Armors
{
    [Serializable]
    public class PlainArmorCover : IArmorCover
    {
        [SerializeField]
        private int head;

        [SerializeField]
        private int neck;

        [SerializeField]
        private int torso;

        [SerializeField]
        private int arm;

        [SerializeField]
        private int groin;

        [SerializeField]
        private int leg;

        /// <summary>
        /// Each value is stored as given, with no range check, and the private setters keep it
        /// fixed from outside the class once constructed.
        /// </summary>
        public PlainArmorCover(int head, int neck, int torso, int arm, int groin, int leg)
        {
            Head = head;
            Neck = neck;
            Torso = torso;
            Arm = arm;
            Groin = groin;
            Leg = leg;
        }

        public int Arm { get { return arm; } private set { arm = value; } }
        public int Groin { get { return groin; } private set { groin = value; } }
        public int Head { get { return head; } private set { head = value; } }
        public int Leg { get { return leg; } private set { leg = value; } }
        public int Neck { get { return neck; } private set { neck = value; } }
        public int Torso { get { return torso; } private set { torso = value; } }
     }
}
