/*
 * Editor-created data for one random happening: the narration to run, whether it may repeat, a
 * season restriction, a rank requirement and a condition. Its conversation name comes from the
 * narration, and that name is the key used when the happening registers itself with an
 * IUsedHappenings tracker. IsRightSeason and CanHappen answer separate eligibility questions, the
 * season against the restriction and the condition's own test, and callers combine them.
 */
using Vellezo.Rlcs.Dialogue;
using Vellezo.Rlcs.Lull.Happenings.Conditions;
using UnityEngine;
using static UnityEngine.Debug;

namespace Vellezo.Rlcs.Lull.Happenings
{
    [CreateAssetMenu(fileName = "RandomHappening", menuName = "Rlcs/Happenings/Random")]
    public class Happening : ScriptableObject
    {
        [SerializeField]
        private bool repeatable = true;
        [SerializeField]
        private SeasonRestriction restriction;

        [SerializeField]
        private Narration narration;
        [SerializeField]
        private RankRequirement rank;
        [SerializeField]
        private Condition condition;

        /////////////////////////////////////////////////////////////

        public bool Repeatable { get => repeatable; }
        public string ConversationName
        {
            get => Narration.ConversationName;
        }
        public Narration Narration { get => narration; }
        public RankRequirement Rank { get => rank; }

        /////////////////////////////////////////////////////////////

        public void RegisterSelf(IUsedHappenings usedHappening)
        {
            if(repeatable)
            {
                // The repeatable flag decides which registry call runs. With
                // ForagingSessionUsedHappenings, the repeatable path records the name only for the
                // session, while the other path passes it to the game-wide tracker.
                usedHappening.RegisterRepeatable(ConversationName);
            }
            else
            {
                usedHappening.RegisterNonRepeatable(ConversationName);
            }
        }

        public bool IsRightSeason(bool isColdSeason)
        {
            switch(restriction)
            {
                case SeasonRestriction.None:
                    // Every season is right season
                    return true;
                case SeasonRestriction.Cold:
                    if(isColdSeason)
                    {
                        return true;
                    }
                    break;
                case SeasonRestriction.Warm:
                    if(!isColdSeason)
                    {
                        return true;
                    }
                    break;
            }

            // Reached when Cold meets a warm season or Warm meets a cold one. For example,
            // restriction Warm with isColdSeason true breaks out of the switch and returns false.
            // Any enum value without a case also ends here.
            return false;
        }

        public bool CanHappen()
        {
            // The result is entirely whatever the assigned condition reports; no season or rank is
            // considered here.
            return condition.IsMet();
        }

        /////////////////////////////////////////////////////////////

        #region Debug

        private void OnValidate()
        {
        }

        #endregion
    }
}
