/*
 * Editor-created asset that bundles what one kind of foraging needs: the prefab, the possible
 * ambushes, optional settlement happenings and a turn selector. The getters expose the prefab and
 * both sets as serialized. SelectTurns hands turn picking entirely to the assigned TurnSelector.
 */
using Vellezo.Rlcs.Foraging;
using Vellezo.Rlcs.Foraging.Ambushes;
using Vellezo.Rlcs.Foraging.SettlementHappenings;
using System.Collections.Generic;
using UnityEngine;
using static UnityEngine.Debug;

namespace Vellezo.Rlcs.Lull.Happenings
{
    [CreateAssetMenu(fileName = "ForagingHappeningSelector", menuName = "Rlcs/Happenings/ForagingSelector")]
    public class ForagingHappeningSelector : ScriptableObject
    {
        [SerializeField]
        private MainForaging foragingPrefab;
        [SerializeField]
        private TurnSelector turnSelector;

        [SerializeField]
        private AmbushSet possibleAmbushes;

        [SerializeField]
        [Tooltip("Settlement happenings specific to this selector. " +
            "Can be left empty if none are planned.")]
        private SettlementHappeningSet specificSettlementHappenings;

        //////////////////////////////////////////////////////

        public MainForaging ForagingPrefab { get => foragingPrefab; }
        public AmbushSet PossibleAmbushes { get => possibleAmbushes; }
        public SettlementHappeningSet SpecificSettlementHappenings { get => specificSettlementHappenings; }

        /////////////////////////////////////////////////////////////

        public int[] SelectTurns(int lowerBound, int upperBound, int[] forbiddenTurns)
        {
            // The bounds and forbidden turns are forwarded unchanged. The fourth argument is a
            // fresh empty list on every call, so nothing carries over between calls through it.
            return turnSelector.SelectTurns(lowerBound, upperBound, forbiddenTurns, new List<int>());
        }


        /////////////////////////////////////////////////////////////

        #region Debug

        private void OnValidate()
        {
        }

        #endregion
    }
}
