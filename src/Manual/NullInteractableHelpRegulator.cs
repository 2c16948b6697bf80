/*
 * Help regulator that always allows highlighting and records nothing when highlighted.
 */
namespace Vellezo.Rlcs.Manual
{
	public class NullInteractableHelpRegulator : IInteractableHelpRegulator
	{
		public bool CanHighlight()
		{
			return true;
		}

		public void Highlighted()
		{
		}
	}
}
