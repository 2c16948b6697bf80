/*
 * Shows the current rank's name and description through the shared translator. It then passes the
 * rank and the money pouch to the wage and acies sub-displays, so one Refresh updates the whole
 * rank panel.
 */
using Vellezo.Rlcs.Characters.Ranks;
using Vellezo.Rlcs.Inventory;
using Vellezo.Rlcs.Interface.Localization;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Characters.UI
{
    public class DisplayRank : MonoBehaviour
    {
        [SerializeField]
        Text txtRankName;
        [SerializeField]
        Text txtRankDescription;
        [SerializeField, Space(10)]
        DisplayWage displayWage;
        [SerializeField, Space(10)]
        DisplayAcies displayAcies;

        public void Refresh(PlayerRank rank, MoneyPouch money)
        {
            // The translator is looked up on every call rather than cached.
            var localizer = TranslationLocator.Translator;
            txtRankName.text = rank.CurrentRankLocalizedName(localizer);
            txtRankDescription.text = rank.CurrentRankLocalizedDescription(localizer);

            displayWage.Refresh(money, rank);
            displayAcies.Refresh(rank.Acies);
        }

        private void OnValidate()
        {

        }
    }
}
