/*
 * Turns press help on or off in a lull sub-board by showing or hiding the press tooltip triggers
 * beneath it.
 */
using Vellezo.Rlcs.Lull.UI;
using UnityEngine;

namespace Vellezo.Rlcs.Manual.Tooltips
{
	public class LullHelpModeEnforcer : MonoBehaviour, IHelpModeEnforcer
	{
		[SerializeField]
		[Tooltip("The Lull subBoard containing this help mode")]
		private SubBoard subBoard;

		public void LaunchHelp()
		{
			EnablePressTriggers(true);
		}

		public void ShudDownHelp()
		{
			EnablePressTriggers(false);
		}

		/// <summary>
		/// Enabling also searches inactive children, since the hidden triggers must be found.
		/// Disabling only needs the ones that are active.
		/// </summary>
		private void EnablePressTriggers(bool enable)
		{
			//show/hide trigger in childs
			foreach (PressTooltipTrigger trigger in subBoard.GetComponentsInChildren<PressTooltipTrigger>(enable))
				trigger.gameObject.SetActive(enable);
		}

		private void OnValidate()
		{
		}
	}
}
