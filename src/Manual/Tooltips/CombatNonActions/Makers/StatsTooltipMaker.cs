/*
 * Composes a combat tooltip listing health, stance and fatigue. Each stat becomes a colored,
 * localized name followed by its localized description. The title is the localized tooltip name
 * key.
 */
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Manual.Tooltips.CombatActions;
using Vellezo.Rlcs.Manual.Tooltips.CombatNonActions.Data;
using System;
using System.Text;

namespace Vellezo.Rlcs.Manual.Tooltips.CombatNonActions.Makers
{
	public class StatsTooltipMaker : ICombatTooltipMaker
	{
		private string tooltipNameLocKey;
		private StatsTooltipData tooltipData;
		private CombatTooltipColorant colorant;

		public StatsTooltipMaker(string tooltipNameLocKey, StatsTooltipData tooltipData, CombatTooltipColorant colorant)
		{
			this.tooltipNameLocKey = tooltipNameLocKey;
			this.tooltipData = tooltipData;
			this.colorant = colorant;
		}

		public string ComposeText()
		{
			ILocalizer translator = TranslationLocator.Translator;

            StringBuilder statsBuilder = new StringBuilder();
			ComposeStat(statsBuilder, tooltipData.HealthName, tooltipData.HealthDescription, translator);
			ComposeStat(statsBuilder, tooltipData.StanceName, tooltipData.StanceDescription, translator);
			ComposeStat(statsBuilder, tooltipData.FatigueName, tooltipData.FatigueDescription, translator);
			
			// Each stat starts with a newline, so trimming newline characters removes the leading
			// one; for example "\nA a\nB b\nC c" becomes "A a\nB b\nC c". Trailing newline
			// characters are removed too.
			return statsBuilder.ToString().Trim(Environment.NewLine.ToCharArray());
		}

		public string ComposeTitle()
		{
			return TranslationLocator.Translator.LocalizeKey(tooltipNameLocKey);
		}

		private void ComposeStat(StringBuilder sb, string statName, string statDescription, ILocalizer translator)
		{
			sb.Append(Environment.NewLine);
			// Only the name goes through the colorant's Header; the description stays plain.
			sb.Append(colorant.Header(translator.LocalizeKey(statName)));

			sb.Append(" ");
			sb.Append(translator.LocalizeKey(statDescription));
		}
	}
}
