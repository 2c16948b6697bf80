/*
 * Runs the player screen's guided help. Attribute messages and then skill messages are grouped
 * into sub-lists, and each group set plays through the inherited RunMergedHelpSection under its
 * own highlighter. The skills section starts only after the attributes section finishes. The
 * object is shown by Run and hidden once both sections end.
 */
using System.Collections;
using System.Collections.Generic;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Manual.Highlighters;
using Vellezo.Rlcs.Utils;
using UnityEngine;

namespace Vellezo.Rlcs.Manual
{
	public class PlayerScreenHelpRunner : HelpRunner
	{
		[Header("Highlighters")]
		[SerializeField]
		[Tooltip("Highlights the attributes section")]
		private HelpHighlighter attributesHighlighter;

		[SerializeField]
		[Tooltip("Highlights the skills section")]
		private HelpHighlighter skillsHighlighter;

		[Header("Help texts")]
		[SerializeField]
		private string strMessage;

		[SerializeField]
		private string edrMessage;

		[SerializeField]
		private string conMessage;

		[SerializeField]
		private string qckMessage;

		[SerializeField]
		private string crdMessage;

		[SerializeField]
		private string chaMessage;

		[SerializeField]
		private string awaMessage;

		[SerializeField]
		private string intMessage;

		[Space(10f)]
		[SerializeField]
		private string eqPenaltiesMessage;

		[Space(10f)]
		[SerializeField]
		private string swordMessage;

		[SerializeField]
		private string shieldMessage;

		[SerializeField]
		private string javelinMessage;

		[SerializeField]
		private string skillsFinalMessage;

		[SerializeField]
		private string skillsTiersBegin;

		[SerializeField]
		private string skillsTiersEnd;

		[SerializeField]
		private string[] skillTiers;

		public void Run()
		{
			// Activation comes first because Unity cannot start a coroutine on an inactive
			// GameObject.
			gameObject.SetActive(true);
			StartCoroutine(RunHelp());
		}

		private IEnumerator RunHelp()
		{
			ILocalizer translator = TranslationLocator.Translator;

			//phys attributes help
			List<string> physMessages = new List<string> { strMessage, edrMessage, conMessage, qckMessage, crdMessage };

			//psych attributes help
			List<string> psychMessages = new List<string> { chaMessage, awaMessage, intMessage };

			//equipment penalties help
			List<string> eqPenaltyMessages = new List<string> { eqPenaltiesMessage };

			// The three inner lists keep the physical, psychological and equipment-penalty
			// messages as separate groups within one highlighted section.
			yield return StartCoroutine(RunMergedHelpSection(attributesHighlighter, new List<List<string>> { physMessages, psychMessages, eqPenaltyMessages }, translator));
			
			//sword skills help
			List<string> swordSkillsMessages = new List<string> { swordMessage };

			//shield skills help
			List<string> shieldSkillsMessages = new List<string> { shieldMessage };

			//javelin skills help
			List<string> javelinSkillsMessages = new List<string> { javelinMessage };

			//phases job skills help
			List<string> jobSkillsMessages = new List<string> { skillsTiersBegin};
			// Tier entries go after the begin message. For example, three tiers give a
			// four-message list, which is followed by a separate one-message end list.
			jobSkillsMessages.AddRange(skillTiers);
			List<string> jobSkillsEndMessages = new List<string> { skillsTiersEnd };

			//phase final help message
			List<string> finalMessages = new List<string> { skillsFinalMessage };

			// Six groups, in this order: sword, shield, javelin, tiers, tiers end, final.
			yield return StartCoroutine(RunMergedHelpSection(skillsHighlighter, new List<List<string>> { swordSkillsMessages, shieldSkillsMessages, javelinSkillsMessages, jobSkillsMessages, jobSkillsEndMessages, finalMessages }, translator));

			// Hides the help after the skills section completes.
			gameObject.SetActive(false);
		}

		private void OnValidate()
		{
		}
	}
}
