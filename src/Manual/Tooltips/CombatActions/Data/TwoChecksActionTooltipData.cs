/*
 * Builds the localized body text of a two-check action tooltip from inspector data: a description,
 * success and failure lines with optional highlighted loss values, the fatigue cost, then an
 * indicator header and one line per check. Headers come localized and coloured from the header
 * set, and every key goes through the translator passed in, so the asset holds keys rather than
 * final text.
 */
using Vellezo.Rlcs.Interface.Localization;
using System.Text;
using UnityEngine;

namespace Vellezo.Rlcs.Manual.Tooltips.CombatActions.Data
{
    /// <summary>
    /// Tooltip of an action resolved by two checks, laid out as its entry in the combat manual.
    /// Texts may hold the placeholders of TooltipPlaceholders, which the tooltip makers fill.
    /// </summary>
    [CreateAssetMenu(fileName = "TwoChecksActionTooltipData", menuName = "Rlcs/Combat/Tooltips/Data/TwoChecks")]
    public class TwoChecksActionTooltipData : ScriptableObject
    {
        [SerializeField]
        [Tooltip("Tooltip content localization key")]
        private string content;
        [SerializeField]
        private CombatHelpActionHeaderSet actionHeaders;
        [SerializeField]
        private CombatTooltipColorant colorant;

        [Space(10)]
        [SerializeField]
        [Tooltip("Success description")]
        private string successLocKey;
        /// <summary>
        /// Shown word for word, not localized; leave it blank to drop the loss part of the line.
        /// </summary>
        [SerializeField]
        [Tooltip("Loss value in case of success")]
        private string successLossValue;
        [SerializeField]
        [Tooltip("Failure description")]
        private string failureLocKey;
        [SerializeField]
        [Tooltip("Loss value in case of failure")]
        private string failureLossValue;
        /// <summary>
        /// Written as a plain number after the fatigue header, without highlighting.
        /// </summary>
        [SerializeField]
        private int fatigueCost;

        [Space(10)]
        [SerializeField]
        [Tooltip("Indicator of the first check")]
        private CombatHelpIndicator firstCheck;
        [SerializeField]
        [Tooltip("Indicator of the second check")]
        private CombatHelpIndicator secondCheck;

        public string ComposeText(ILocalizer translator)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(translator.LocalizeKey(content));

            AppendConsequence(sb, actionHeaders.SuccessLocalizedHeader(translator, colorant), successLocKey, successLossValue, translator);
            AppendConsequence(sb, actionHeaders.FailureLocalizedHeader(translator, colorant), failureLocKey, failureLossValue, translator);
            sb.AppendLine($"{actionHeaders.FatigueLocalizedHeader(translator, colorant)} {fatigueCost}");

            sb.AppendLine(actionHeaders.IndicatorLocalizedHeader(translator, colorant));
            sb.AppendLine(firstCheck.ProduceText(translator, colorant));
            // Append is used here rather than AppendLine, so the text ends without a trailing line
            // break.
            sb.Append(secondCheck.ProduceText(translator, colorant));

            return sb.ToString();
        }

        private void AppendConsequence(StringBuilder sb, string header, string locKey, string lossValue, ILocalizer translator)
        {
            // Example: header H, description D and loss value 2 give the line "H D 2." with the 2
            // in the highlight colour; a blank loss value gives just "H D".
            sb.Append($"{header} {translator.LocalizeKey(locKey)}");
            if (!string.IsNullOrWhiteSpace(lossValue))
            {
                sb.Append(" ");
                sb.Append(colorant.HighlightText(lossValue));
                sb.Append(".");
            }
            sb.AppendLine();
        }

        private void OnValidate()
        {
        }
    }
}
