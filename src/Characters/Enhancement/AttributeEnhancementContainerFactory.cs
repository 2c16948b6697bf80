/*
 * A scene component that assembles an AttributeEnhancementContainer. It combines the caller's
 * points tracker with its serialized character limits and cost calculator into one
 * AttributeEnhancementHelper. It then binds the container to whatever player PlayerLocator returns
 * at call time, so each call builds a fresh container.
 */
using Vellezo.Rlcs.Combat.Settings;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Enhancement
{
    public class AttributeEnhancementContainerFactory : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Attribute enhancement cost calculator")]
        private AttributeEnhancementCost costCalculator;
        [SerializeField]
        private CharacterLimitsSettings characterLimits;

        public AttributeEnhancementContainer MakeAttributeEnhancementContainer(IEnhancementPointsTracker pointsTracker)
        {
            IAttributeEnhancementHelper helper = new AttributeEnhancementHelper(pointsTracker, characterLimits, costCalculator);
            return new AttributeEnhancementContainer(PlayerLocator.GetPlayer(), helper);
        }

        private void OnValidate()
        {
        }
    }
}
