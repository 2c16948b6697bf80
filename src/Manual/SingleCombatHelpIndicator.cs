/*
 * Builds a combat help text from the inherited header plus the text for the single component at
 * firstComponentLocKey, joined by the base class's ProduceFullText.
 */
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Manual.Tooltips.CombatActions;
using UnityEngine;

namespace Vellezo.Rlcs.Manual
{
	[CreateAssetMenu(fileName = "SingleCombatHelpIndicator", menuName = "Rlcs/Combat/Help/IndicatorSingle")]
	public class SingleCombatHelpIndicator : CombatHelpIndicator
	{
		public override string ProduceText(ILocalizer translator, CombatTooltipColorant colorant)
		{
			string headerText = ProduceHeaderText(translator, colorant);

			string scenarioText = ProduceComponentText(firstComponentLocKey, translator, colorant);

			return ProduceFullText(headerText, scenarioText);
		}

		protected override void OnValidate()
		{
			base.OnValidate();
		}
	}
}
