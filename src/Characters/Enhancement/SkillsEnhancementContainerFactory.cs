/*
 * Scene component that creates a SkillsEnhancementContainer for the located player from its
 * assigned SkillsEnhancementData. Each call starts from the player's skill values at that moment.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Enhancement
{
    public class SkillsEnhancementContainerFactory : MonoBehaviour
    {
        [Tooltip("Skills enhancement data")]
        [SerializeField] private SkillsEnhancementData enhancementData;

        public SkillsEnhancementContainer MakeSkillsEnhancementContainer(IEnhancementPointsTracker pointsTracker)
        {
            var player = PlayerLocator.GetPlayer();

            return new SkillsEnhancementContainer(player, pointsTracker, enhancementData);
        }

        private void OnValidate()
        {
        }
    }
}
