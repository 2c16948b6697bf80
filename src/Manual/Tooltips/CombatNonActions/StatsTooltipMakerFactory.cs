/*
 * Factory asset that pairs its serialized stats data with the given name key and colorant to build
 * a StatsTooltipMaker. All makers it produces read the same data asset.
 */
using Vellezo.Rlcs.Manual.Tooltips.CombatActions;
using Vellezo.Rlcs.Manual.Tooltips.CombatNonActions.Data;
using Vellezo.Rlcs.Manual.Tooltips.CombatNonActions.Makers;
using UnityEngine;

namespace Vellezo.Rlcs.Manual.Tooltips.CombatNonActions
{
	public class StatsTooltipMakerFactory : CombatNonActionTooltipMakerFactory
	{
		[SerializeField]
		private StatsTooltipData tooltipData;

		public override ICombatTooltipMaker CreateTooltipMaker(string tooltipNameLocKey, CombatTooltipColorant tooltipColorant)
		{
			return new StatsTooltipMaker(tooltipNameLocKey, tooltipData, tooltipColorant);
		}

		private void Validate()
		{
		}
	}
}
