/*
 * Shows three figures from the money pouch: the gross yearly wage, the fixed costs and the net
 * income.
 */
using Vellezo.Rlcs.Characters.Ranks;
using Vellezo.Rlcs.Inventory;
using Vellezo.Rlcs.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Characters.UI
{
    public class DisplayWage : MonoBehaviour
    {
        [SerializeField]
        Text txtYearlyWage;
        [SerializeField]
        Text txtFixedCosts;
        [SerializeField]
        Text txtNetIncome;

        public void Refresh(MoneyPouch money, PlayerRank rank)
        {
            // Gross and net are both scaled by the rank's pay multiplier, but the fixed costs are
            // not.
            UIHelper.SetText(txtYearlyWage, money.CalculateGrossWage(rank.PayMultiplier));
            // Fixed costs are negated so they read as a deduction, e.g. costs of 120 show as -120.
            UIHelper.SetText(txtFixedCosts, -money.CalculateFixedCosts());
            UIHelper.SetText(txtNetIncome, money.CalculateWage(rank.PayMultiplier));
        }

        private void OnValidate()
        {

        }
    }
}
