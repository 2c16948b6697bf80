using UnityEngine;
using UnityEngine.UI;

using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Manual.Tooltips.CombatActions;

namespace Vellezo.Rlcs.Manual
{
    public abstract class CombatHelpIndicator : ScriptableObject
    {
        [SerializeField][Tooltip("Indicator header")] string headerLocKey = default;
        [SerializeField][Tooltip("Localization key of the first component of this indicator")]
        protected string firstComponentLocKey = default;

        public abstract string ProduceText(ILocalizer translator, CombatTooltipColorant colorant);

        protected string ProduceComponentText(string componentLocKey, ILocalizer translator, CombatTooltipColorant colorant)
        {
            string comp = translator.LocalizeKey(componentLocKey);
            return colorant.HighlightText(comp);
        }

        protected string ProduceHeaderText(ILocalizer translator, CombatTooltipColorant colorant)
        {
            string header = translator.LocalizeKey(headerLocKey);
            return colorant.IndicatorHeader(header);
        }

        protected string ProduceFullText(string header, string content)
        {
            return $"{header} {content}";
        }

        protected virtual void OnValidate()
        {
#if UNITY_EDITOR
#endif
        }
    }
}
