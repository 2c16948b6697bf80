/*
 * Gives a non-action combat UI element a tooltip. On Awake, the trigger factory adds a trigger
 * suited to the device and the maker factory builds the tooltip maker. An opener that ties the
 * container to the maker then watches that trigger.
 */
using Vellezo.Rlcs.Manual.Tooltips.CombatActions;
using UnityEngine;

namespace Vellezo.Rlcs.Manual.Tooltips.CombatNonActions
{
	public class CombatNonActionWithTooltip : MonoBehaviour
	{
		[SerializeField]
		private string tooltipName;

		[SerializeField]
		[Tooltip("Factory used to create the tooltip maker")]
		private CombatNonActionTooltipMakerFactory tooltipMakerFactory;

		[SerializeField]
		[Tooltip("Factory used to create the tooltip trigger")]
		private TooltipTriggerFactory tooltipTriggerFactory;

		[SerializeField]
		[Tooltip("Tooltip display on the UI")]
		private CombatTooltipContainer tooltipContainer;

		[SerializeField]
		private CombatTooltipColorant tooltipColorant;

		/// <summary>
		/// Kept as a field so the opener lives on after Awake while it observes the trigger.
		/// </summary>
		private CombatTooltipOpener tooltipOpener;

		private void Awake()
		{
			//add the right trigger to the UI object
			ITooltipTrigger trigger = tooltipTriggerFactory.AddTooltipTrigger(gameObject);

			//init tooltip maker
			ICombatTooltipMaker tooltipMaker = MakeTooltipMaker();

			//init tooltip opener
			tooltipOpener = new CombatTooltipOpener(tooltipContainer, tooltipMaker);

			//observe the generated trigger
			tooltipOpener.SetTrigger(trigger);
		}

		private ICombatTooltipMaker MakeTooltipMaker()
		{
			// tooltipName is passed as the name localization key.
			return tooltipMakerFactory.CreateTooltipMaker(tooltipName, tooltipColorant);
		}

		private void OnValidate()
		{
		}
	}
}
