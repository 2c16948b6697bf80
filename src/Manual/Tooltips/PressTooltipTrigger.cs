/*
 * Touch tooltip trigger: pressing raises TooltipTriggered at once, with no delay, and releasing
 * raises TooltipExpired. A tooltip therefore stays up only while the press is held.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Vellezo.Rlcs.Manual.Tooltips
{
	public class PressTooltipTrigger : MonoBehaviour, ITooltipTrigger, IPointerDownHandler, IPointerUpHandler
	{
		public event EventHandler TooltipTriggered;
		public event EventHandler TooltipExpired;

		public void OnPointerDown(PointerEventData eventData)
		{
			//start showing events immediately
			TooltipTriggered?.Invoke(this, null);
		}

		public void OnPointerUp(PointerEventData eventData)
		{
			//stop showing help
			TooltipExpired?.Invoke(this, null);
		}
	}
}
