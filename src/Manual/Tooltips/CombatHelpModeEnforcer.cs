/*
 * Switches the combat interface into and out of press-help mode. Launching makes every active
 * button in both action containers non-interactable and shows the press tooltip triggers under the
 * combat UI. Shutting down reverses both steps, so each call undoes the other.
 */
using Vellezo.Rlcs.Combat.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Manual.Tooltips
{
	public class CombatHelpModeEnforcer : MonoBehaviour, IHelpModeEnforcer
	{
		[SerializeField]
		[Tooltip("Main combat interface")]
		private CombatUI combatUI;

		[SerializeField]
		[Tooltip("Contains the main combat actions")]
		private ChoiceContainerParent actionsContainer;

		[SerializeField]
		[Tooltip("Contains the combat subactions")]
		private ChoiceContainerParent subActionsContainer;

		public void LaunchHelp()
		{
			EnableButtonsInContainer(actionsContainer, false);
			EnableButtonsInContainer(subActionsContainer, false);
			ActivatePressTriggers();
		}

		public void ShudDownHelp()
		{
			EnableButtonsInContainer(actionsContainer, true);
			EnableButtonsInContainer(subActionsContainer, true);
			DeactivatePressTriggers();
		}

		/// <summary>
		/// Acts on the passed container, not on the field of the same name. This
		/// GetComponentsInChildren call skips inactive objects, so buttons under hidden children
		/// keep their current state.
		/// </summary>
		private void EnableButtonsInContainer(ChoiceContainerParent actionsContainer, bool enable)
		{
			//enable button in childs
			foreach (Button button in actionsContainer.GetComponentsInChildren<Button>())
				button.interactable = enable;
		}

		/// <summary>
		/// Inactive objects are included because the triggers stay hidden while help is off.
		/// </summary>
		private void ActivatePressTriggers()
		{
			//show trigger in childs and put them at the end of hierarchy stack
			foreach (PressTooltipTrigger trigger in combatUI.GetComponentsInChildren<PressTooltipTrigger>(true))
			{
				Component tComp = trigger;
				tComp.gameObject.SetActive(true);
				// The last sibling draws on top of its siblings, so the trigger receives presses
				// before the controls beneath it.
				tComp.transform.SetAsLastSibling();
			}
		}

		private void DeactivatePressTriggers()
		{
			//hide trigger in childs
			foreach (PressTooltipTrigger trigger in combatUI.GetComponentsInChildren<PressTooltipTrigger>(true))
				trigger.gameObject.SetActive(false);
		}

		private void OnValidate()
		{
		}
	}
}
