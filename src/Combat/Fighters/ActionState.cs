/*
 * Tracks two flags that are set together when the fighter starts an action and cleared separately:
 * one by the fighter's finish, the other by the applier's full depiction finish. End is raised
 * only once both are cleared, whichever arrives last.
 */
using System;

namespace Vellezo.Rlcs.Combat.Fighters
{
	/// <summary>
	/// Ensures the active IFighter and the ActionApplier are not executing when
	/// another starts.
	/// </summary>
	public class ActionState
	{
		public event EventHandler End;

		private bool acting;
		private bool animating;

		public ActionState(IFighter fighter, ActionApplier applier)
		{
			acting = false;
			fighter.ActionStarted += Fighter_ActionStarted;
			fighter.ActionFinished += Fighter_ActionFinished;
			applier.FullDepictionFinished += Applier_FullDepictionFinished;
		}

		private void Fighter_ActionStarted(object sender, EventArgs e)
		{
			acting = true;
			animating = true;
		}

		private void Fighter_ActionFinished(object sender, EventArgs e)
		{
			acting = false;
			CheckFinished();
		}

		private void Applier_FullDepictionFinished(object sender, EventArgs e)
		{
			animating = false;
			CheckFinished();
		}

		/// <summary>
		/// Both clear handlers call this, so End fires on the second of them and not the first.
		/// </summary>
		private void CheckFinished()
		{
			if (!acting && !animating)
            {
				End?.Invoke(this, null);
			}
		}
	}
}
