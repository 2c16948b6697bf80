/*
 * A tile type asset that holds the terrain data tiles share: a localization key for the name,
 * sprite variants, resource coefficient, ambush risk and movement cost.
 */
using Vellezo.Rlcs.Interface.Localization;
using UnityEngine;

namespace Vellezo.Rlcs.Foraging
{
    [CreateAssetMenu(fileName = "TileType", menuName = "Rlcs/Foraging/TileType")]
    public class TileType : ScriptableObject
    {
        [SerializeField] private string tileName;
        [SerializeField] private Sprite[] sprite;
        /// <summary>
        /// The Range attributes limit inspector editing: coefficient from 0 to 2 and ambush risk
        /// from 0 to 1. Movement cost has no inspector limit.
        /// </summary>
        [SerializeField, Range(0, 2)] private float resourceCoefficient;
        [SerializeField, Range(0, 1)] private float ambushRisk;
        [SerializeField] private float movementCost;

        
        //variables
        public string TileName => tileName;
        public Sprite[] Sprite => sprite;
        public float ResourceCoefficient => resourceCoefficient;
        public float AmbushRisk => ambushRisk;
        public float MovementCost => movementCost;

        public string GetLocalizedTileName(ILocalizer translator)
        {
            // tileName is used as a localization key, not as display text.
            return translator.LocalizeKey(TileName);
        }

        private void OnValidate()
        {
            
        }
    }
}
