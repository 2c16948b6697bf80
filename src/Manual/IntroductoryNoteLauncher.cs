/*
 * Shows a one-time introductory note at Start. If the named player preference is missing or 0,
 * each localization key set is translated and sent as its own alert. The preference is then set to
 * 1, so later starts skip the note.
 */
using System.Collections.Generic;
using Vellezo.Rlcs.Common;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Management.Alerts;
using UnityEngine;

namespace Vellezo.Rlcs.Manual
{
	public class IntroductoryNoteLauncher : MonoBehaviour
	{
		[SerializeField]
		[Tooltip("Player preference name used to find out if this note should be displayed")]
		private string preferenceName;

		[SerializeField]
		[Tooltip("Localization keys composing the introductory note")]
		private List<LocalizationKeySet> fullNoteLocKeys;

		[SerializeField]
		private float noteMinimumDisplayTime;

		public void Start()
		{
			// A missing key counts as unseen, so a fresh install shows the note; any nonzero
			// stored value suppresses it.
			if (!PlayerPrefs.HasKey(preferenceName) || PlayerPrefs.GetInt(preferenceName) == 0)
			{
				ShowNote();
			}
		}

		private void ShowNote()
		{
			ILocalizer translator = TranslationLocator.Translator;

			//accumulate all loc keys
			foreach (LocalizationKeySet locKeySet in fullNoteLocKeys)
			{
				//compose lines
				List<string> lines = new List<string>();
				// Keys are translated in list order, so an alert's lines appear in the same order
				// as the set's keys.
				foreach (string locKey in locKeySet.LocKeys)
				{
					lines.Add(translator.LocalizeKey(locKey));
				}

				//show lines
				AlertDispatcher.Dispatch(lines, null, noteMinimumDisplayTime);
			}

			//store player pref
			PlayerPrefs.SetInt(preferenceName, 1);
		}

		private void OnValidate()
		{
		}
	}
}
