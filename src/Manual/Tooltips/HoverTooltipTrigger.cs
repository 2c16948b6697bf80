using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Vellezo.Rlcs.Manual.Tooltips
{
	/// <summary>
	/// Raises TooltipTriggered once the pointer has rested on the element for delay seconds. Raises
	/// TooltipExpired when the pointer leaves or moves.
	/// </summary>
	public class HoverTooltipTrigger : MonoBehaviour, ITooltipTrigger, IPointerEnterHandler, IPointerExitHandler
	{
		[SerializeField]
		[Tooltip("Tooltip delay in seconds")]
		private float delay;

		/// <summary>
		/// Interval in seconds between pointer position checks while a launch is in progress.
		/// </summary>
		private float trackPointerInterval;

		/// <summary>
		/// True if a tooltip was launched or is queued.
		/// </summary>
		private bool launched;

		private Coroutine launchCoroutine;

		public event EventHandler TooltipTriggered;
		public event EventHandler TooltipExpired;

		public void SetDelay(float delay)
		{
			this.delay = delay;
			// The tracking interval follows the delay, so it is recomputed whenever the delay
			// changes.
			RefreshTrackPointerInterval();
		}

		/// <summary>
		/// With a zero delay no tracking starts, so moving inside the element keeps the tooltip
		/// shown.
		/// </summary>
		public void OnPointerEnter(PointerEventData eventData)
		{
			//notify after the designated delay
			launchCoroutine = StartCoroutine(TooltipLaunch());

			//check if pointer is moving
			if (delay > 0f)
				StartCoroutine(TrackPointer());
		}

		public void OnPointerExit(PointerEventData eventData)
		{
			// Stops both the launch and the tracking coroutines. Expiry is raised even if no
			// tooltip was launched.
			StopAllCoroutines();
			ExpireTrigger();
		}

		private void Awake()
		{
			//init values
			launched = false;
			RefreshTrackPointerInterval();
		}

		private IEnumerator TooltipLaunch()
		{
			yield return new WaitForSeconds(delay);
			LaunchTrigger();
		}

		private IEnumerator TrackPointer()
		{
			Vector3 initialMousePos = Input.mousePosition;
			bool launchInterrupted = false;

			while (Application.isPlaying)
			{
				yield return new WaitForSeconds(trackPointerInterval);

				// Any movement between checks cancels a pending launch and hides a shown tooltip.
				// The wait restarts only once a later check finds the pointer still.
				if (Input.mousePosition != initialMousePos)
				{
					//pointer cannot move, expire tooltip
					StopCoroutine(launchCoroutine);

					if (launched)
						ExpireTrigger();
						
					//update initial mouse pos
					initialMousePos = Input.mousePosition;

					//stop tooltip launch
					launchInterrupted = true;
				}
                else if (launchInterrupted)
                {
					//wait from start again
					launchInterrupted = false;
					launchCoroutine = StartCoroutine(TooltipLaunch());
                }
			}
		}

		private void LaunchTrigger()
		{
			launched = true;
			TooltipTriggered?.Invoke(this, null);
		}

		private void ExpireTrigger()
		{
			launched = false;
			TooltipExpired?.Invoke(this, null);
		}

		private void RefreshTrackPointerInterval()
		{
			// Example: a delay of 0.5 s gives a position check every 0.05 s.
			trackPointerInterval = delay * 0.1f;
		}
	}
}
