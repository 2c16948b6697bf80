/*
 * Factory asset that builds an EnclosedTooltipMaker from the given name key and colorant plus its
 * own serialized data. Every maker it creates shares that one data asset.
 */
using Vellezo.Rlcs.Manual.Tooltips.CombatActions;
using Vellezo.Rlcs.Manual.Tooltips.CombatNonActions.Data;
using Vellezo.Rlcs.Manual.Tooltips.CombatNonActions.Makers;
using UnityEngine;

namespace Vellezo.Rlcs.Manual.Tooltips.CombatNonActions
{
	public class EnclosedTooltipMakerFactory : CombatNonActionTooltipMakerFactory
	{
		[SerializeField]
		private EnclosedTooltipData tooltipData;

		public override ICombatTooltipMaker CreateTooltipMaker(string tooltipNameLocKey, CombatTooltipColorant tooltipColorant)
		{
			return new EnclosedTooltipMaker(tooltipNameLocKey, tooltipData, tooltipColorant);
		}
	}
}
