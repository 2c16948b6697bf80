/*
 * Prebuilds a KnockdownSpecificAction from the helper, sub-action and target and keeps the
 * attacker only as the receiver. Execute hands that one prebuilt action to the attacker's
 * Fighter.Action on each call.
 */
using System;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Actions.Specific;
using Vellezo.Rlcs.Combat.Actions.Types.SubActions;
using Vellezo.Rlcs.Combat.Actions.Helpers;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Actions.Commands
{
    public class KnockdownActionCommand : IActionCommand
    {
        private ICharacter attacker;
        private ISpecificAction specificAction;

        public KnockdownActionCommand(KnockdownActionHelper helper, ICharacter attacker, ICharacter target,
            IKnockdownSubAction subAction)
        {
            this.attacker = attacker;
            this.specificAction = new KnockdownSpecificAction(helper, subAction, target);
        }

        public void Execute()
        {
            attacker.Fighter.Action(specificAction);
        }
    }
}
