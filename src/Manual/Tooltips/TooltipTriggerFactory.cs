using UnityEngine;

namespace Vellezo.Rlcs.Manual.Tooltips
{
	public class TooltipTriggerFactory : ScriptableObject
	{
		[SerializeField]
		[Tooltip("Delay for hover triggers")]
		private float hoverDelay;

		[SerializeField]
		[Tooltip("The UI element used to interact with the press tooltip trigger")]
		private PressTooltipTrigger pressTooltipTriggerPrefab;

		public ITooltipTrigger AddTooltipTrigger(GameObject go)
		{
			//add the right trigger to the UI object
			if (TooltipModeChooser.HasHoverMode())
			{
				//component needs required fields
				HoverTooltipTrigger trigger = go.AddComponent<HoverTooltipTrigger>();
				// On an active object, AddComponent runs Awake right away with the default delay.
				// SetDelay therefore also recomputes the tracking interval.
				trigger.SetDelay(hoverDelay);

				//return the component to observe events
				return trigger;
			}
			else
            {
				//instantiate UI element
				PressTooltipTrigger trigger = Instantiate(pressTooltipTriggerPrefab, go.transform);
				// The press trigger is a child instance, kept hidden until a help mode enforcer
				// activates it.
				trigger.gameObject.SetActive(false);

				//return the component to observe events
				return trigger;
			}
		}

		private void OnValidate()
		{
		}
	}
}
