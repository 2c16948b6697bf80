/*
 * A settlement event that pairs a narration with a condition. CanHappen filters it, and Play
 * records its conversation name in the used-happenings registry before starting the narration. The
 * narration's ConversationName is the key used for both the eligibility check and the
 * registration.
 */
using UnityEngine;
using Vellezo.Rlcs.Dialogue;
using Vellezo.Rlcs.Lull.Happenings;
using Vellezo.Rlcs.Lull.Happenings.Conditions;

namespace Vellezo.Rlcs.Foraging.SettlementHappenings
{
    [CreateAssetMenu(fileName = "SettlementHappening", menuName = "Rlcs/Foraging/Settlement/Happening")]
    public class SettlementHappening : ScriptableObject
    {
        [SerializeField] private bool repeatable;
        [SerializeField] private Narration narration;
        [SerializeField] private Condition condition;

        public bool Repeatable => repeatable;
        
        public bool CanHappen(IUsedHappenings usedHappenings)
        {
            // The && short-circuits, so the condition is not evaluated when the conversation is
            // already ineligible.
            return usedHappenings.IsEligible(narration.ConversationName)
                   && condition.IsMet();
        }

        public void Play(IUsedHappenings usedHappenings)
        {
            // Registration comes before StartNarration, so the record already exists once the
            // narration begins.
            if (!repeatable)
            {
                usedHappenings.RegisterNonRepeatable(narration.ConversationName);
            }
            else
            {
                usedHappenings.RegisterRepeatable(narration.ConversationName);
            }
            
            narration.StartNarration();
        }

        private void OnValidate()
        {
            
        }
    }
}
