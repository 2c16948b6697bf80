/*
 * Instantiates one row prefab per opponent under this transform, and shows the no-opponents text
 * only when the sequence is empty.
 */
using Vellezo.Rlcs.Combat.Fighters.Details.Reach;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.Fighters.Details.UI.Reach
{
    public class OpponentReachRowsContainer : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("Prefab used to instantiate the opponent rows")]
        private OpponentReachRow rowPrefab;

        [SerializeField]
        private ReachIconSelector reachIconInitializerSelector;

        [SerializeField]
        [Tooltip("Text shown when there's no opponent")]
        private Text txtNoOpponents;

        public void MakeRows(IEnumerable<OpponentReach> opponentReaches)
        {
            // Count() enumerates the sequence once and the loop enumerates it again. The argument
            // should therefore be a materialized collection, such as the List that
            // ReachComparisonDisplay passes.
            txtNoOpponents.gameObject.SetActive(opponentReaches.Count() == 0);

            foreach (OpponentReach content in opponentReaches)
            {
                Instantiate(rowPrefab, transform).InitRow(content, reachIconInitializerSelector);
            }
        }

        private void OnValidate()
        {
        }
    }
}
