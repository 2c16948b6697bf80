/*
 * Forwards the first AnimationFinished of one depiction as DepictionFinished, with null EventArgs.
 * It detaches immediately, so later animations of that depiction do not raise the event again.
 */
using Vellezo.Rlcs.Combat.CustomEvents;
using Vellezo.Rlcs.Combat.Depictions;
using System;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Depictors.Listeners
{
    public class SingleDepictionFinishListener : IDepictionFinishListener
    {
        ICombatDepiction depiction;

        public event EventHandler DepictionFinished;

        public SingleDepictionFinishListener(ICombatDepiction depiction)
        {
            this.depiction = depiction;

            this.depiction.AnimationFinished += Depiction_AnimationFinished;
        }

        private void Depiction_AnimationFinished(object sender, CombatDepictionEventArgs e)
        {
            depiction.AnimationFinished -= Depiction_AnimationFinished;

            DepictionFinished?.Invoke(this, null);
        }
    }
}
