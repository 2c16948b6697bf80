/*
 * Serializable saved form of an armor item that adds its quality, cover and penalty to the item id
 * kept by SavedItem.
 */
using Vellezo.Rlcs.Equipment.Armors;
using UnityEngine;

namespace Vellezo.Rlcs.Management.Persistence.Data.Items
{
    [System.Serializable]
    public class SavedArmor : SavedItem
    {
        [SerializeField]
        private int quality;
        [SerializeField]
        private PlainArmorCover cover;
        [SerializeField]
        private PlainArmorPenalty penalty;

        public int Quality { get => quality; private set => quality = value; }
        public PlainArmorCover Cover { get => cover; private set => cover = value; }
        public PlainArmorPenalty Penalty { get => penalty; private set => penalty = value; }

        /// <summary>
        /// The setters are private, so outside code sets these values only through this constructor
        /// and afterwards can only read them.
        /// </summary>
        public SavedArmor(string itemId, int quality, PlainArmorCover cover, PlainArmorPenalty penalty) : base(itemId)
        {
            Quality = quality;
            Cover = cover;
            Penalty = penalty;
        }
    }
}
