/*
 * Scales a full price down to a scrap value using the inspector multiplier, rounded down.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Looting
{
    [CreateAssetMenu(fileName = "LootMoneyScrapper", menuName = "Rlcs/Looting/Scrapper")]
    public class LootMoneyScrapper : ScriptableObject
    {
        [SerializeField]
        [Range(0f, 1)]
        [Tooltip("Price multiplier for scrap items")]
        private float scrapMultiplier;

        /// <summary>
        /// With a multiplier of 0.3, a value of 25 gives 7.5, which floors to 7.
        /// </summary>
        public int ScrapValue(int fullValue)
        {
            return Mathf.FloorToInt(fullValue * scrapMultiplier);
        }

        private void OnValidate()
        {
        }
    }
}
