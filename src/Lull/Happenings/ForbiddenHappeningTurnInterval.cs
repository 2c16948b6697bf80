/*
 * Editor-created asset holding a pair of turn numbers that, per the tooltips, bound the stretch of
 * a lull phase with no happenings or foraging. Only getters are exposed, and nothing here checks
 * that the initial turn comes before the final one.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Lull.Happenings
{
    [CreateAssetMenu(fileName = "ForbiddenHappeningTurnInterval", menuName = "Rlcs/Lull/ForbiddenHappeningInterval")]
    public class ForbiddenHappeningTurnInterval : ScriptableObject
    {
        [SerializeField]
        [Tooltip("Starting from this turn, no happenings or foraging can take place during this lull phase")]
        private int initialForbiddenTurn;
        [SerializeField]
        [Tooltip("After this turn, happenings and foraging can take place again")]
        private int finalForbiddenTurn;


        public int InitialForbiddenTurn { get => initialForbiddenTurn; }
        public int FinalForbiddenTurn { get => finalForbiddenTurn; }
    }
}
