using System.Text;
using UnityEngine;
using UnityEngine.UI;

using Vellezo.Rlcs.Combat.Actions;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Manual.Tooltips.CombatActions;

namespace Vellezo.Rlcs.Manual
{
    public class CombatHelpActionEntry : MonoBehaviour
    {
        [SerializeField] private CombatHelpActionHeaderSet actionHeaders = default;

        [Space(10)]
        [SerializeField][Tooltip("Success description")] string successLocKey = default;
        [SerializeField][Tooltip("Loss value in case of success")] string successLossValue = default;
        [SerializeField][Tooltip("Failure description")] string failureLocKey = default;
        [SerializeField][Tooltip("Loss value in case of failure")] string failureLossValue = default;
        [SerializeField] int fatigueCost = default;

        [Space(10)]
        [SerializeField] CombatHelpIndicator[] indicators = default;

        [Space(10)]
        [SerializeField] Text txtActionEntry = default;
        [SerializeField] CombatTooltipColorant colorant = default;

        private void OnEnable()
        {
            ComposeEntry();
        }

        private void ComposeEntry()
        {
            StringBuilder sb = new StringBuilder();

            ILocalizer translator = TranslationLocator.Translator;

            string successHeader = actionHeaders.SuccessLocalizedHeader(translator, colorant);
            string failureHeader = actionHeaders.FailureLocalizedHeader(translator, colorant);
            string fatigueHeader = actionHeaders.FatigueLocalizedHeader(translator, colorant);
            string indicatorHeader = actionHeaders.IndicatorLocalizedHeader(translator, colorant);

            ComposeSuccessOrFailure(sb, successHeader, successLocKey, successLossValue, translator);
            ComposeSuccessOrFailure(sb, failureHeader, failureLocKey, failureLossValue, translator);

            sb.AppendLine($"{fatigueHeader} {fatigueCost}");

            sb.AppendLine(indicatorHeader);
            foreach(CombatHelpIndicator ind in indicators)
            {
                sb.AppendLine(ind.ProduceText(translator, colorant));
            }

            txtActionEntry.text = sb.ToString();
        }

        private void ComposeSuccessOrFailure(StringBuilder entryText, string consequenceHeader, string consequenceLocKey, string consequenceLossValue, ILocalizer translator)
        {
            entryText.Append($"{consequenceHeader} {translator.LocalizeKey(consequenceLocKey)}");

            if (!string.IsNullOrWhiteSpace(consequenceLossValue))
            {
                entryText.Append(" ");
                entryText.Append(colorant.HighlightText(consequenceLossValue));
                entryText.Append(".");
            }
            entryText.AppendLine();
        }

        private void OnValidate()
        {
#if UNITY_EDITOR
            ComposeEntry();
#endif
        }
    }
}
