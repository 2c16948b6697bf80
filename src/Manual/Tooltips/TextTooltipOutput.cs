/*
 * Shows tooltips in one Text element; on Awake and on Clear it shows the localized main text
 * instead.
 */
using Vellezo.Rlcs.Interface.Localization;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Manual.Tooltips
{
	public class TextTooltipOutput : MonoBehaviour, ITooltipOutput
	{
		[SerializeField]
		private Text txtTooltipContainer;

		[SerializeField]
		[Tooltip("Text shown when no other tooltip is displayed")]
		private string mainText;

		public void Clear()
		{
			ResetText();
		}

		public void PublishTooltip(string tooltipMessage)
		{
			txtTooltipContainer.text = tooltipMessage;
		}

		private void Awake()
		{
			ResetText();
		}

		private void ResetText()
		{
			// mainText is treated as a localization key, while published messages are shown as
			// given.
			txtTooltipContainer.text = TranslationLocator.Translator.LocalizeKey(mainText);
		}

		private void OnValidate()
		{
		}
	}
}
