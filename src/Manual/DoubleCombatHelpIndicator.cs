using UnityEngine;

using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Manual.Tooltips.CombatActions;

namespace Vellezo.Rlcs.Manual
{
    [CreateAssetMenu(fileName = "DoubleCombatHelpIndicator", menuName = "Rlcs/Combat/Help/IndicatorDouble")]
    public class DoubleCombatHelpIndicator : CombatHelpIndicator
    {
        [SerializeField] [Tooltip("Localization key of the second component of this indicator")]
        string secondComponentLocKey = default;
        [SerializeField] bool asterisk = default;

        public override string ProduceText(ILocalizer translator, CombatTooltipColorant colorant)
        {
            string compOneText = ProduceComponentText(firstComponentLocKey, translator, colorant);
            string compTwoText = ProduceComponentText(secondComponentLocKey, translator, colorant);

            string composite = $"{compOneText} vs {compTwoText}";

            if (asterisk)
            {
                composite += " *";
            }

            string fullHeader = ProduceHeaderText(translator, colorant);
            return ProduceFullText(fullHeader, composite);
        }

        protected override void OnValidate()
        {
#if UNITY_EDITOR
            base.OnValidate();
#endif
        }
    }
}
