/*
 * Lets the stress help highlight show until it has been recorded once in dialogue data.
 * Highlighted stores that flag through a new writer.
 */
using Vellezo.Rlcs.Dialogue.Database;
using UnityEngine;

namespace Vellezo.Rlcs.Manual
{
	public class StressInteractableHelpRegulator : MonoBehaviour, IInteractableHelpRegulator
	{
		public bool CanHighlight()
		{
			DialogueDataReader dReader = new DialogueDataReader();
			return !dReader.GetHelpStressHighlighted();
		}

		public void Highlighted()
		{
			DialogueDataWriter dWriter = new DialogueDataWriter();
			dWriter.SetHelpStressHighlighted();
		}
	}
}
