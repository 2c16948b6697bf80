/*
 * Shows gathered supplies on a slider scaled to the supplies goal and keeps the bar short of full
 * by a fixed amount. On the SuppliesFull event it shows the real total and dispatches a localized
 * alert.
 */
using System;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Management.Alerts;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Foraging.UI
{
    public class SuppliesDisplay : MonoBehaviour
    {
        [SerializeField] private Slider suppliesSlider;
        [SerializeField] private ForagingData foragingData;
        [SerializeField] private string fullSuppliesMessage;
        [SerializeField,Tooltip("Until the supplies are full, show the supplies bar as if this quantity was missing")] 
        private int fixedMissingQty;

        private void Awake()
        {
            // The maximum is read once here; no event handled in this class updates it later.
            SetMaxSupplies();
            SetCurrentSupplies();
            foragingData.SuppliesChanged += ForagingData_SuppliesChanged;
            foragingData.SuppliesFull += ForagingData_SuppliesFull;
        }

        private void OnDestroy()
        {
            foragingData.SuppliesChanged -= ForagingData_SuppliesChanged;
            foragingData.SuppliesFull -= ForagingData_SuppliesFull;
        }

        private void ForagingData_SuppliesFull(object sender, EventArgs e)
        {
            // This skips the fixedMissingQty cap, so only the full event can show the real total
            // above the capped value.
            suppliesSlider.value = foragingData.GatheredSupplies;
            AlertDispatcher.Dispatch(TranslationLocator.Translator.LocalizeKey(fullSuppliesMessage));
        }

        private void ForagingData_SuppliesChanged(object sender, EventArgs e)
        {
            SetCurrentSupplies();
        }

        private void SetMaxSupplies()
        {
            suppliesSlider.maxValue = foragingData.SuppliesGoal;
        }

        private void SetCurrentSupplies()
        {
            // Caps the value at maxValue minus fixedMissingQty. With a goal of 100 and
            // fixedMissingQty 5, 98 gathered shows as 95 until the full event.
            suppliesSlider.value = Mathf.Min(foragingData.GatheredSupplies, suppliesSlider.maxValue - fixedMissingQty);
        }

        private void OnValidate()
        {
            
        }
    }
}
