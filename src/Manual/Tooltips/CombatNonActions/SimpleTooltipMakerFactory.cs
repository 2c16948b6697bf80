/*
 * Factory asset that builds SimpleTooltipMaker instances from the name key and its serialized
 * data. The colorant argument is not passed on to the maker.
 */
using Vellezo.Rlcs.Manual.Tooltips.CombatActions;
using Vellezo.Rlcs.Manual.Tooltips.CombatActions.Data;
using Vellezo.Rlcs.Manual.Tooltips.CombatActions.Makers;
using UnityEngine;

namespace Vellezo.Rlcs.Manual.Tooltips.CombatNonActions
{
	[CreateAssetMenu(fileName = "SimpleTooltipMakerFactory", menuName = "Rlcs/Combat/Tooltips/TooltipMakerFactories/Simple")]
	public class SimpleTooltipMakerFactory : CombatNonActionTooltipMakerFactory
	{
		[SerializeField]
		private SimpleTooltipData tooltipData;

		public override ICombatTooltipMaker CreateTooltipMaker(string tooltipNameLocKey, CombatTooltipColorant tooltipColorant)
		{
			return new SimpleTooltipMaker(tooltipNameLocKey, tooltipData);
		}

		private void Validate()
		{
		}
	}
}
