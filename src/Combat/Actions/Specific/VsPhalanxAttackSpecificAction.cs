/*
 * Resolves an attack on a phalanx defender into an ActionOutcome. One hit roll from the helper
 * picks the path. On a hit, the damage and reduction come from the helper and a
 * VsPhalanxAttackSuccessfulData drives the success message, applier and depictor. On a miss, the
 * attacker's stance loss comes from the helper and a StanceLossActionData drives the failure
 * message, applier and depictor. Both paths share the same opening message and ask the helper for
 * the fatigue cost.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Actions.Helpers;
using Vellezo.Rlcs.Combat.Actions.Outcome;
using Vellezo.Rlcs.Combat.Actions.Outcome.Appliers;
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;
using Vellezo.Rlcs.Combat.Actions.Outcome.Depictors;
using Vellezo.Rlcs.Combat.Actions.Outcome.Messages;
using Vellezo.Rlcs.Combat.Actions.Outcome.Messages.Opening;
using Vellezo.Rlcs.Combat.Messages.Containers;

namespace Vellezo.Rlcs.Combat.Actions.Specific
{
    public class VsPhalanxAttackSpecificAction : ISpecificAction
    {
        private VsPhalanxAttackActionHelper helper;
        private IAttackMessageContainer attackMessageContainer;
        private ICharacter defender;

        public VsPhalanxAttackSpecificAction(VsPhalanxAttackActionHelper helper, IAttackMessageContainer attackMessageContainer, ICharacter defender)
        {
            this.helper = helper;
            this.attackMessageContainer = attackMessageContainer;
            this.defender = defender;
        }

        public IActionOutcome Act(ICharacter attacker)
        {
            // The roller is built from both characters and rolled once below, so the whole outcome
            // rests on that single Roll result.
            var hitRoller = helper.MakeHitRoller(attacker, defender);
            // The opening text is built before the roll, so it is the same whether the attack hits
            // or misses.
            IMessageWrapper openingMessageWrapper = new SimpleOpeningMessageWrapper(attacker, attackMessageContainer.Opening);
            IMessageWrapper messageWrapper;
            IOutcomeApplier applier;
            IOutcomeDepictor depictor;
            if (hitRoller.Roll())
            {
                var weapon = attacker.Inventory.Weapon.HeldWeapon;

                // The helper computes damage from the attacker alone. The defender is passed only
                // into the outcome data.
                var dmgReduction = helper.GetDamage(attacker);


                // The effective damage and effective reduction from the helper go into the outcome
                // data. The success message, applier and depictor all share this one data object.
                var data = new VsPhalanxAttackSuccessfulData
                    (
                    attacker,
                    defender,
                    dmgReduction.EffectiveDamage,
                    dmgReduction.EffectiveReduction,
                    helper.GetFatigueCost()
                    );
                messageWrapper = new VsPhalanxAttackSuccessfulMessageWrapper
                    (
                    attackMessageContainer.Success,
                    attackMessageContainer.Armor,
                    data
                    );
                applier = new VsPhalanxAttackSuccessfulOutcomeApplier(data);
                depictor = new VsPhalanxAttackSuccessfulOutcomeDepictor(data, helper.AttackSounds);
            }
            else
            {
                //only stance loss, bool knockdown flag would make it easier but no.
                var stanceLoss = helper.GetAttackerStanceLoss();
                // Here the attacker is the one who loses stance. The failure message wrapper reads
                // that loss through the data's Performer and StanceLoss.
                var data = new StanceLossActionData
                    (
                    attacker,
                    defender,
                    stanceLoss,
                    helper.GetFatigueCost()
                    );


                messageWrapper = new VsPhalanxAttackFailureMessageWrapper(attackMessageContainer.Failure, data);
                applier = new VsPhalanxFailedOutcomeApplier(data);
                depictor = new VsPhalanxAttackFailedOutcomeDepictor(data, helper.AttackSounds);
            }
            // Every path ends here with the opening wrapper and the objects chosen for that path.
            // Nothing is applied or depicted until the caller asks.
            return new ActionOutcome(openingMessageWrapper, messageWrapper, applier, depictor);
        }
    }
}
