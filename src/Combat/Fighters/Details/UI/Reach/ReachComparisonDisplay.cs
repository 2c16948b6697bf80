/*
 * Shows the current character's weapon reach and one row per opponent, ordered by each opponent's
 * position from the FighterUIPositionTracker. Each row is built by a fresh OpponentReachFactory.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Fighters.Details.Reach;
using Vellezo.Rlcs.Combat.UI;
using Vellezo.Rlcs.Utils;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.Fighters.Details.UI.Reach
{
    internal class ReachComparisonDisplay : MonoBehaviour
    {
        [Header("UI")]
        [SerializeField]
        private OpponentReachRowsContainer rowsContainer;

        [SerializeField]
        [Tooltip("Text containing the current character's weapon reach")]
        private Text txtOwnReachValue;

        public void DisplayComparisons(ICharacter currentCharacter, FighterUIPositionTracker positionTracker)
        {
            OpponentReachFactory reachFactory = new OpponentReachFactory();

            List<OpponentReach> opponentReaches = new();
            // A fighter with no side makes the whole chain null, and the ?? turns that into no
            // opponents, so the container receives an empty list and shows its no-opponents text.
            // Building the list first means the sequence is evaluated only once downstream.
            foreach (ICharacter opponent in currentCharacter.Fighter.Side?.Opponents.OrderBy(c => positionTracker.GetPosition(c))
                ?? Enumerable.Empty<ICharacter>())
            {
                opponentReaches.Add(reachFactory.MakeOpponentReach(currentCharacter, opponent));
            }
            rowsContainer.MakeRows(opponentReaches);

            int ownReach = currentCharacter.Inventory.Weapon.HeldWeapon.Reach;
            UIHelper.SetText(txtOwnReachValue, ownReach);
        }

        private void OnValidate()
        {
        }
    }
}
