/*
 * Resolves a decoy against a phalanx defender through two rolls. A hit roll is made first, and
 * only on a hit is an opposed check rolled. Winning both returns a feint success outcome with the
 * defender's stance loss. Any other result builds FeintFailedData. That data's Resisted value then
 * picks between a resist message and a plain failure message, while the same failed applier and
 * depictor are used in both cases.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Actions;
using Vellezo.Rlcs.Combat.Actions.Helpers;
using Vellezo.Rlcs.Combat.Actions.Helpers.Shared;
using Vellezo.Rlcs.Combat.Actions.Outcome;
using Vellezo.Rlcs.Combat.Actions.Outcome.Appliers;
using Vellezo.Rlcs.Combat.Actions.Outcome.Data;
using Vellezo.Rlcs.Combat.Actions.Outcome.Depictors;
using Vellezo.Rlcs.Combat.Actions.Outcome.Messages;
using Vellezo.Rlcs.Combat.Actions.Outcome.Messages.Opening;
using Vellezo.Rlcs.Combat.Messages.Containers;

namespace Vellezo.Rlcs.Combat.Actions.Specific
{
	public class VsPhalanxDecoySpecificAction : ISpecificAction
	{
        VsPhalanxDecoyActionHelper helper;
        IResistableActionMessageContainer messageContainer;
        ICharacter defender;

        public VsPhalanxDecoySpecificAction(VsPhalanxDecoyActionHelper helper, IResistableActionMessageContainer messageContainer, ICharacter defender)
        {
            this.helper = helper;
            this.messageContainer = messageContainer;
            this.defender = defender;
        }

        public IActionOutcome Act(ICharacter performer)
        {
            var hitRoller = helper.MakeHitRoller(performer, defender);

            // This stays 0 when the hit roll misses. Only a hit followed by a lost opposed check
            // sets it, from GetResistedStanceLoss.
            float resistedStanceLoss = 0f;

            IMessageWrapper openingMessageWrapper = new SimpleOpeningMessageWrapper(performer, messageContainer.Opening);
            IMessageWrapper messageWrapper;
            IOutcomeApplier applier;
            IOutcomeDepictor depictor;
            if (hitRoller.Roll())
            {
                // The opposed roller is made only after a hit. A missed hit roll therefore never
                // reaches the opposed check.
                var oppRoller = helper.MakeOpposedCheckRoller(performer, defender);
                if (oppRoller.Roll())
                {
                    var stanceLoss = helper.GetDefenderStanceLoss();
                    var data = new StanceLossActionData
                        (
                        performer,
                        defender,
                        stanceLoss,
                        helper.GetFatigueCost()
                        );
                    messageWrapper = new FeintSuccessfulMessageWrapper(messageContainer.Success, data);
                    applier = new FeintSuccessfulOutcomeApplier(data);
                    depictor = new FeintSuccessfulOutcomeDepictor(data, helper.Sounds);
                    // The success path returns early, so the failure code below runs only for a
                    // miss or a lost opposed check.
                    return new ActionOutcome(openingMessageWrapper, messageWrapper, applier, depictor);
                }
                else
                {
                    // When the hit lands but the opposed check is lost, this resisted stance loss
                    // is the value that goes into the failure data.
                    resistedStanceLoss = helper.GetResistedStanceLoss();
                }
            }
            // For a miss the stance loss is 0, and for a resisted decoy it is the helper's
            // resisted loss. The fatigue cost is requested on this path as on the success path.
            var failData = new FeintFailedData
                (
                    performer,
                    defender,
                    resistedStanceLoss,
                    helper.GetFatigueCost()
                );
            // Resisted is computed inside FeintFailedData. When it is true, the resist template
            // with the defender's stance loss is used. Otherwise the failure template is used with
            // no parameters.
            if (failData.Resisted)
            {
                messageWrapper = new FeintResistedMessageWrapper(messageContainer.Resist, failData);
            }
            else
            {
                messageWrapper = new SimpleFailureMessageWrapper(messageContainer.Failure);
            }
            // The applier and depictor are the same for a resisted and a plain failure. Only the
            // message differs between the two cases.
            applier = new FeintFailedOutcomeApplier(failData);
            depictor = new FeintFailedOutcomeDepictor(failData, helper.Sounds);
            return new ActionOutcome(openingMessageWrapper, messageWrapper, applier, depictor);
        }
    }
}
