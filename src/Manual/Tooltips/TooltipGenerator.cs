/*
 * Publishes a localized tooltip to its group's shared output. On Awake it subscribes to the hover
 * trigger on non-touch devices or to the press trigger on touch ones, and destroys the other
 * trigger component. When the trigger fires, the message is published; when it expires, the output
 * is cleared.
 */
using Vellezo.Rlcs.Interface.Localization;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Vellezo.Rlcs.Manual.Tooltips
{
	public class TooltipGenerator : MonoBehaviour
	{
		[SerializeField]
		[Tooltip("The group this generator belongs to")]
		TooltipGeneratorGroup tooltipGeneratorGroup;

		[SerializeField]
		private string tooltipMessage;

		[SerializeField]
		[Tooltip("Signals when a tooltip must be shown or hidden on non-touch devices")]
		private HoverTooltipTrigger hoverTrigger;

		[SerializeField]
		[Tooltip("Signals when a tooltip must be shown or hidden on touch devices")]
		private PressTooltipTrigger pressTrigger;

		private ITooltipOutput tooltipOutput;

		private void Awake()
		{
			// Read in Awake, so the group must have its output assigned by then.
			tooltipOutput = tooltipGeneratorGroup.TooltipOutput;

			//destroy the unused triggers
			if (TooltipModeChooser.HasHoverMode())
			{
				hoverTrigger.TooltipTriggered += ITooltipTrigger_TooltipTriggered;
				hoverTrigger.TooltipExpired += ITooltipTrigger_TooltipExpired;
				Destroy(pressTrigger);
			}
			else
            {
				pressTrigger.TooltipTriggered += ITooltipTrigger_TooltipTriggered;
				pressTrigger.TooltipExpired += ITooltipTrigger_TooltipExpired;
				Destroy(hoverTrigger);
            }
		}

		private void ITooltipTrigger_TooltipTriggered(object sender, EventArgs e)
		{
			// The key is localized each time the trigger fires, so a language change made after
			// Awake is picked up.
			tooltipOutput.PublishTooltip(TranslationLocator.Translator.LocalizeKey(tooltipMessage));
		}

		private void ITooltipTrigger_TooltipExpired(object sender, EventArgs e)
		{
			tooltipOutput.Clear();
		}

		private void OnValidate()
		{
		}
	}
}
