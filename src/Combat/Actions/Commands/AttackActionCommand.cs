/*
 * Wraps one attack on a chosen body part of a target as a command: the constructor builds the
 * AttackSpecificAction once, and Execute passes it to the attacker's Fighter.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Anatomy;
using Vellezo.Rlcs.Combat.Actions.Helpers;
using Vellezo.Rlcs.Combat.Actions.Specific;
using Vellezo.Rlcs.Combat.Messages.Containers;

namespace Vellezo.Rlcs.Combat.Actions.Commands
{
    public class AttackActionCommand : IActionCommand
    {
        private ICharacter attacker;
        private AttackSpecificAction specificAction;

        public AttackActionCommand(AttackActionHelper helper, IAttackMessageContainer attackMessageContainer,
            ICharacter attacker, ICharacter target, BodyPartType bpTarget)
        {
            this.attacker = attacker;
            specificAction = new AttackSpecificAction(helper, attackMessageContainer, target,
                bpTarget);
        }

        public bool IsSoftSpotStrike
        {
            get => specificAction.IsSoftSpotStrike;
            // Writes through to the prebuilt action, so a value set before Execute is carried by
            // the action that Execute passes on.
            set { specificAction.IsSoftSpotStrike = value; }
        }

        public void Execute()
        {
            attacker.Fighter.Action(specificAction);
        }
    }
}
