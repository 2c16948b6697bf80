/*
 * One UI row for an opponent. InitRow asks the selector for the icon data matching the reach
 * comparison, then writes the opponent's name and reach.
 */
using Vellezo.Rlcs.Combat.Fighters.Details.Reach;
using Vellezo.Rlcs.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.Fighters.Details.UI.Reach
{
    public class OpponentReachRow : MonoBehaviour
    {
        [SerializeField]
        private Text txtOpponentName;

        [SerializeField]
        private Text txtOpponentReach;

        [SerializeField]
        private ReachIcon reachComparisonIcon;

        public void InitRow(OpponentReach opponentReach, ReachIconSelector iconSelector)
        {
            InitIcon(iconSelector.SelectIcon(opponentReach.ReachComparison));
            SetOpponentData(opponentReach.OpponentName, opponentReach.Reach);
        }

        #region Private Methods

        private void InitIcon(ReachIconInitializer initializer)
        {
            // A null initializer deactivates the icon object; ReachIconSelector returns null for
            // an unrecognized comparison or an unassigned field. Otherwise the sprite and tooltip
            // key are applied, the early return skips the hiding step, and the icon stays active.
            if (initializer != null)
            {
                reachComparisonIcon.SetSprite(initializer.Image);
                reachComparisonIcon.SetTooltipMessage(initializer.TooltipMessage);
                return;
            }

            reachComparisonIcon.gameObject.SetActive(false);
        }

        private void SetOpponentData(string name, int reach)
        {
            txtOpponentName.text = name;
            UIHelper.SetText(txtOpponentReach, reach);
        }

        private void OnValidate()
        {
        }

        #endregion Private Methods
    }
}
