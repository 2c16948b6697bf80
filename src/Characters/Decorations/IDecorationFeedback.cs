/*
 * Shows an awarded decoration and its quantity, then calls the given callback.
 */
using UnityEngine.Events;

namespace Vellezo.Rlcs.Characters.Decorations {
    public interface IDecorationFeedback {
        void GiveFeedback(Decoration decoration, int quantity, string introTextLocKey, UnityAction afterFeedbackCallback);
    }
}
