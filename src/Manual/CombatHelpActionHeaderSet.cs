using UnityEngine;

using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Manual.Tooltips.CombatActions;

namespace Vellezo.Rlcs.Manual
{
    public class CombatHelpActionHeaderSet : ScriptableObject
    {
        [SerializeField] string successLocKey = default;
        [SerializeField] string failureLocKey = default;
        [SerializeField] string fatigueLocKey = default;
        [SerializeField] string indicatorLocKey = default;

        public string SuccessLocalizedHeader(ILocalizer translator, CombatTooltipColorant colorant)
        {
            return LocalizedText(successLocKey, translator, colorant);
        }

        public string FailureLocalizedHeader(ILocalizer translator, CombatTooltipColorant colorant)
        {
            return LocalizedText(failureLocKey, translator, colorant);
        }

        public string FatigueLocalizedHeader(ILocalizer translator, CombatTooltipColorant colorant)
        {
            return LocalizedText(fatigueLocKey, translator, colorant);
        }

        public string IndicatorLocalizedHeader(ILocalizer translator, CombatTooltipColorant colorant)
        {
            return LocalizedText(indicatorLocKey, translator, colorant);
        }

        private string LocalizedText(string locKey, ILocalizer translator, CombatTooltipColorant colorant)
        {
            return colorant.Header(translator.LocalizeKey(locKey));
        }

        private void OnValidate()
        {
#if UNITY_EDITOR
#endif
        }
    }
}
