/*
 * Asset base for factories that turn a tooltip name localization key and a colorant into a combat
 * tooltip maker.
 */
using Vellezo.Rlcs.Manual.Tooltips.CombatActions;
using UnityEngine;

namespace Vellezo.Rlcs.Manual.Tooltips.CombatNonActions
{
	public abstract class CombatNonActionTooltipMakerFactory : ScriptableObject
	{
		public abstract ICombatTooltipMaker CreateTooltipMaker(string tooltipNameLocKey, CombatTooltipColorant tooltipColorant);
	}
}
