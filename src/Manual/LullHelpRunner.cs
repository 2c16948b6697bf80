/*
 * Runs the lull screen's guided help as a coroutine: three highlighted sections play one after
 * another, each starting only when the previous one finishes. The message fields are handed,
 * together with the translator, to the inherited RunHelpSection. Once the last section ends, the
 * object hides itself.
 */
using System.Collections;
using System.Collections.Generic;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Manual.Highlighters;
using Vellezo.Rlcs.Utils;
using UnityEngine;

namespace Vellezo.Rlcs.Manual
{ 
	public class LullHelpRunner : HelpRunner
	{
		[Header("Highlighters")]
		[SerializeField]
		[Tooltip("Highlights the base action section")]
		private HelpHighlighter baseActionHighlighter;

		[SerializeField]
		[Tooltip("Highlights the time left section")]
		private HelpHighlighter timeHighlighter;

		[SerializeField]
		[Tooltip("Highlights the indicators")]
		private HelpHighlighter indicatorsHighlighter;

		[Header("Help texts")]
		[SerializeField]
		private string introductoryMessage;

		[SerializeField]
		private string actionsMessage;

		[SerializeField]
		private string hourglassMessage;

		[SerializeField]
		private string moodMessage;

		[SerializeField]
		private string virtueMessage;

		[SerializeField]
		private string opinionsMessage;

		[SerializeField]
		private string timeMessage;

		[SerializeField]
		private string hotkeysMessage;

		public void Run()
		{
			// The object must be active before StartCoroutine, because Unity does not start
			// coroutines on an inactive GameObject.
			gameObject.SetActive(true);
			StartCoroutine(RunHelp());
		}

		private IEnumerator RunHelp()
		{
			ILocalizer translator = TranslationLocator.Translator;

			// Yielding on the nested coroutine holds the next section back until this one
			// completes.
			yield return StartCoroutine(RunHelpSection(baseActionHighlighter, new List<string> { introductoryMessage, actionsMessage, hourglassMessage }, translator));
			yield return StartCoroutine(RunHelpSection(timeHighlighter, new List<string> { timeMessage }, translator));

			//indicators help
			List<string> indicatorsMsgs = new List<string> { moodMessage, virtueMessage, opinionsMessage };

			//show the hotkey message if device uses keyboard
			if (!DeviceInteraction.UsingTouch())
				indicatorsMsgs.Add(hotkeysMessage);

			// On touch devices this section has three messages; with a keyboard, the hotkeys
			// message makes it four.
			yield return StartCoroutine(RunHelpSection(indicatorsHighlighter, indicatorsMsgs, translator));

			// Hides the help once the last section ends; Run shows it again.
			gameObject.SetActive(false);
		}

		private void OnValidate()
		{
		}
	}
}
