/*
 * Unity component that tracks a character's money and works out wages. All changes go through the
 * Wealth setter, which raises WealthChanged on every assignment. Wage methods only compute values
 * and never change Wealth. Each amount is scaled by a fraction of a year and rounded to whole
 * coins.
 */
using Vellezo.Rlcs.Dialogue.Messages;
using Vellezo.Rlcs.Dialogue;
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Inventory
{
    public class MoneyPouch : MonoBehaviour
    {
        [SerializeField]
        private int startingMoney;
        [SerializeField, Tooltip("Basic yearly wage for a simple legionary")]
        private int basicYearlyWage;
        [SerializeField, Tooltip("Yearly fixed costs (clothes, food...) deducted from the pay")]
        private int yearlyFixedCosts;
        [SerializeField]
        private MoneyMessageTemplate messageTemplate;
        
        private int wealth;

        public event EventHandler WealthChanged;

        public int Wealth 
        { 
            get => wealth; 
            private set
            {
                wealth = value;
                // Raised even when the new value equals the old one. The event arguments are null.
                WealthChanged?.Invoke(this, null);
            }
        }

        public void ChangeMoney(int qty)
        {
            // A negative qty subtracts. Wealth has no lower bound, so it can go below zero.
            Wealth += qty;
        }

        public int CalculateWage(float multiplier, float yearFraction = 1f)
        {
            // Gross pay and fixed costs are rounded separately, then subtracted. For example, a
            // wage of 900, a multiplier of 1.5, fixed costs of 300 and a year fraction of 0.5 give
            // 675 − 150 = 525. The result is negative whenever costs exceed pay.
            return CalculateGrossWage(multiplier, yearFraction) - CalculateFixedCosts(yearFraction);
        }

        public int CalculateGrossWage(float multiplier, float yearFraction = 1f)
        {
            return Mathf.RoundToInt(basicYearlyWage * multiplier * yearFraction);
        }

        public int CalculateFixedCosts(float yearFraction = 1f)
        {
            return Mathf.RoundToInt(yearlyFixedCosts * yearFraction);
        }

        public void OverrideMoney(int qty)
        {
            Wealth = qty;
        }

        public void ResetToInitial()
        {
            Wealth = startingMoney;
        }

        private void Awake()
        {
            // Starts every instance at startingMoney, which also raises WealthChanged once.
            ResetToInitial();
        }

        private void OnValidate()
        {

        }
    }
}
