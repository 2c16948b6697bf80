using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Manual.Tooltips
{
	/// <summary>
	/// Help mode toggle for touch devices. btnHelpMode must sit outside this object, since the
	/// object is inactive while help is off.
	/// </summary>
	[RequireComponent(typeof(IHelpModeEnforcer))]
	public class PressTooltipHelpMode : MonoBehaviour
	{
		[SerializeField]
		[Tooltip("Button activating/deactivating help mode")]
		private Button btnHelpMode;

		private IHelpModeEnforcer helpModeEnforcer;

		private void Awake()
		{
			helpModeEnforcer = GetComponent<IHelpModeEnforcer>();

			//show the button and trigger only if device is touch
			if (!TooltipModeChooser.HasHoverMode())
				DisableHelpMode();
			else
            {
				//destroy unnecessary UI elements
				Destroy(btnHelpMode.gameObject);
				// On hover devices the button and this object are removed, since hover triggers
				// show tooltips without a help mode.
				Destroy(this.gameObject);
			}
		}

		/// <summary>
		/// The enforcer's shutdown runs whenever this object is disabled.
		/// </summary>
		private void OnDisable()
		{
			//stop help mode
			DisableHelpMode();
		}

		private void EnableHelpMode()
		{
			//reset button and trigger state
			gameObject.SetActive(true);

			//reset button action
			btnHelpMode.onClick.RemoveAllListeners();
			// Listeners are cleared first so each click runs only the handler for the current
			// state.
			btnHelpMode.onClick.AddListener(DisableHelpMode);

			//launch help
			helpModeEnforcer.LaunchHelp();
		}

		private void DisableHelpMode()
		{
			//reset button and trigger state
			gameObject.SetActive(false);

			//reset button action
			btnHelpMode.onClick.RemoveAllListeners();
			btnHelpMode.onClick.AddListener(EnableHelpMode);

			//shut down help
			helpModeEnforcer.ShudDownHelp();
		}

		private void OnValidate()
		{
		}
	}
}
