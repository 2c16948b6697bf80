/*
 * Awards a decoration by first adding it to the player's DecorationsCase and then asking the
 * IDecorationFeedback to present it. The intro text key and the after-award callback are passed
 * along, and the shorter overload awards a quantity of 1.
 */
using UnityEngine.Events;

namespace Vellezo.Rlcs.Characters.Decorations
{
    public class DecorationAssigner
    {
        private IDecorationFeedback feedbackProducer;

        public DecorationAssigner(IDecorationFeedback feedbackProducer)
        {
            this.feedbackProducer = feedbackProducer;
        }

        public void AssignDecoration(IPlayer player, Decoration decoration, string introTextLocKey, UnityAction afterAssignmentCallback)
        {
            AssignDecoration(player, decoration, 1, introTextLocKey, afterAssignmentCallback);
        }

        public void AssignDecoration(IPlayer player, Decoration decoration, int quantity, string introTextLocKey, UnityAction afterAssignmentCallback)
        {
            // The add comes before the feedback, so DecorationAdded handlers run before any
            // display is shown.
            player.DecorationsCase.AddDecoration(decoration, quantity);
            feedbackProducer.GiveFeedback(decoration, quantity, introTextLocKey, afterAssignmentCallback);
        }
    }
}
