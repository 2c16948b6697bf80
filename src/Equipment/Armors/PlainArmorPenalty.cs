/*
 * Serializable IArmorPenalty built in code; ArmorGenerator uses it to carry rolled awareness and
 * quickness penalties.
 */
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Equipment.Armors
{
    [Serializable]
    public class PlainArmorPenalty : IArmorPenalty
    {
        [SerializeField]
        private int awareness;

        [SerializeField]
        private int quickness;

        /// <summary>
        /// Both values are stored as given, with no range check, and stay fixed from outside once
        /// constructed.
        /// </summary>
        public PlainArmorPenalty(int awareness, int quickness)
        {
            Awareness = awareness;
            Quickness = quickness;
        }

        public int Awareness { get { return awareness; } private set { awareness = value; } }
        public int Quickness { get { return quickness; } private set { quickness = value; } }
    }
}
