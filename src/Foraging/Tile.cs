/*
 * A map tile whose movement, ambush and resource figures come from its TileType asset. Its supply
 * level and optional opportunity belong to each instance and are set by TileMaker.
 */
using Vellezo.Rlcs.Interface.Localization;
using UnityEngine;
using Vellezo.Rlcs.Foraging.Opportunities;

namespace Vellezo.Rlcs.Foraging
{
    public class Tile : MonoBehaviour
    {
        [SerializeField] private TileType tileType;
        [SerializeField] private float supplyLevel;

        private Opportunity opportunity;
     
        //variables
        public Sprite[] Sprite => tileType.Sprite;
        public float ResourceCoefficient => tileType.ResourceCoefficient;
        public float AmbushRisk => tileType.AmbushRisk;
        public float MovementCost => tileType.MovementCost;
        public float SupplyLevel
        {
            get => supplyLevel;
            set => supplyLevel = value;
        }

        /// <summary>
        /// Supplies scale the tile's own level by the type's coefficient: a level of 10 with a
        /// coefficient of 1.5 gives 15.
        /// </summary>
        public float Supplies => SupplyLevel * ResourceCoefficient;
        public Opportunity Opportunity
        {
            get => opportunity;
            set => opportunity = value;
        }

        public string GetLocalizedName()
        {
            return tileType.GetLocalizedTileName(TranslationLocator.Translator);
        }
        
        public bool IsOfTileType(TileType comparisonType)
        {
            // Uses Unity's object equality against the given TileType asset.
            return tileType == comparisonType;
        }

        private void OnValidate()
        {
            
        }
    }
}
