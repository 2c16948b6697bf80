/*
 * End processor that builds a promotion regulator and has it attempt to promote the current
 * player. It passes along the finish callback that loads the interlude's next scene.
 */
namespace Vellezo.Rlcs.Management {
    using Vellezo.Rlcs.Characters;
    using Vellezo.Rlcs.Characters.Ranks.Promotion;
    using UnityEngine;
    using UnityEngine.Events;

    public class PromotionInterludeEndProcessor : MonoBehaviour, IInterludeEndProcessor {
        [SerializeField]
        private PromotionRegulatorFactory promotionRegulatorFactory;

        public void Process(UnityAction finishCallback) {
            this.promotionRegulatorFactory.MakePromotionRegulator().AttemptPromotion(PlayerLocator.GetPlayer(), finishCallback);
        }

        private void OnValidate() {
        }
    }
}
