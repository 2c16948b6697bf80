/*
 * Shows an action's success estimate as a title text plus a CircleIndicator. It fills both
 * ActionEstimate hooks by writing the title and handing the raw estimate straight to the
 * indicator.
 */
using Vellezo.Rlcs.Common.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.UI.Texts
{
    public class ActionSwordEstimate : ActionEstimate
    {
        [SerializeField]
        private Text txtEstimateTitle;

        [SerializeField]
        private CircleIndicator indicator;

        public override void InitTitle(string title)
        {
            txtEstimateTitle.text = title;
        }

        public override void SetEstimate(float estimate)
        {
            // The estimate goes to the indicator unscaled.
            indicator.SetIndicator(estimate);
        }

        void OnValidate()
        {
        }
    }
}
