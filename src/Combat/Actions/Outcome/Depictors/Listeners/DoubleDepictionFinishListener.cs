/*
 * Merges the AnimationFinished events of two depictions into one DepictionFinished event. Each
 * handler detaches itself on its first call, so each depiction is counted at most once. The shared
 * waitingForLast flag records that one side is done, and the second finish, in either order,
 * raises the event with null EventArgs.
 */
using Vellezo.Rlcs.Combat.CustomEvents;
using Vellezo.Rlcs.Combat.Depictions;
using System;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Depictors.Listeners
{
    public class DoubleDepictionFinishListener : IDepictionFinishListener
    {
        private ICombatDepiction attackerDepiction;
        private ICombatDepiction defenderDepiction;
        /// <summary>
        /// This starts false and turns true at the first finish. It is never reset, and at most two
        /// finishes can arrive, so an instance raises DepictionFinished at most once.
        /// </summary>
        private bool waitingForLast;

        public event EventHandler DepictionFinished;

        public DoubleDepictionFinishListener(ICombatDepiction attackerDepiction, ICombatDepiction defenderDepiction)
        {
            this.attackerDepiction = attackerDepiction;
            this.defenderDepiction = defenderDepiction;

            waitingForLast = false;

            this.attackerDepiction.AnimationFinished += AttackerDepiction_AnimationFinished;
            this.defenderDepiction.AnimationFinished += DefenderDepiction_AnimationFinished;
        }

        private void DefenderDepiction_AnimationFinished(object sender, CombatDepictionEventArgs e)
        {
            defenderDepiction.AnimationFinished -= DefenderDepiction_AnimationFinished;

            CheckIsOver();
        }

        private void AttackerDepiction_AnimationFinished(object sender, CombatDepictionEventArgs e)
        {
            attackerDepiction.AnimationFinished -= AttackerDepiction_AnimationFinished;

            CheckIsOver();
        }

        /// <summary>
        /// For example, if the defender finishes first, the flag becomes true and nothing is
        /// raised. When the attacker finishes next, the event fires.
        /// </summary>
        private void CheckIsOver()
        {
            if (waitingForLast)
            {
                DepictionFinished?.Invoke(this, null);
            }
            else
            {
                waitingForLast = true;
            }
        }
    }
}
