using Vellezo.Rlcs.Utils;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Foraging.UI
{
    /// <summary>
    /// Panel for the selected tile. Buttons are shown by their Set methods and hidden by
    /// deactivating their GameObjects.
    /// </summary>
    public class TileInfo : MonoBehaviour
    {
        [SerializeField] private Text txtTileType;
        [SerializeField] private Text txtMovementCost;
        [SerializeField] private Text txtAmbushChance;
        [SerializeField] private Image imgAvailableSupplies;

        [SerializeField] private Button btnCollect;
        [SerializeField] private Button btnOpportunity;
        [SerializeField, Tooltip("Text of the opportunity button")] 
        private Text txtOpportunityTitle;
        
        [SerializeField, Tooltip("Time cost text builder for the Collect action cost")]
        private TimeCostText tctCollectCost;
        [SerializeField, Tooltip("Time cost text builder for the Opportunity action cost")]
        private TimeCostText tctOpportunityCost;

        [Space(10)]
        [SerializeField] private float maxExpectedTileResources;

        /// <summary>
        /// Sets the displayed tile type name
        /// </summary>
        public void SetTileType(string tileTypeName)
        {
            txtTileType.text = tileTypeName;
        }

        /// <summary>
        /// Sets the displayed movement cost of the chosen tile
        /// </summary>
        public void SetMovementCost(float cost)
        {
            txtMovementCost.text = ReadableValue.ReadableGenericValInteger(cost);
        }

        /// <summary>
        /// Sets the displayed ambush chance
        /// </summary>
        public void SetAmbushChance(float chance)
        {
            txtAmbushChance.text =  ReadableValue.ReadablePercentage(chance);
        }

        /// <summary>
        /// Sets the displayed available supplies in the tile
        /// </summary>
        public void SetAvailableSupplies(float resourcesQty)
        {
            // Image.fillAmount is clamped to 0..1. With maxExpectedTileResources 60, a value of 30
            // fills half and anything from 60 up shows full.
            imgAvailableSupplies.fillAmount = resourcesQty / maxExpectedTileResources;
        }

        /// <summary>
        /// Sets the collect button
        /// </summary>
        public void SetCollectButton(UnityAction collectAction, float cost)
        {
            EnableButton(btnCollect, true);
            // Clears the previous tile's action so one click runs only the latest. Listeners set
            // in the inspector are not removed by RemoveAllListeners.
            btnCollect.onClick.RemoveAllListeners();
            btnCollect.onClick.AddListener(collectAction);
            tctCollectCost.SetTimeCost(cost);
        }
        
        /// <summary>
        /// Sets the opportunity button
        /// </summary>
        public void SetOpportunityButton(UnityAction opportunityAction, string buttonTitle, float cost)
        {
            EnableButton(btnOpportunity, true);
            // Cleared the same way as the collect button, so an earlier tile's opportunity action
            // never fires.
            btnOpportunity.onClick.RemoveAllListeners();
            btnOpportunity.onClick.AddListener(opportunityAction);
            txtOpportunityTitle.text = buttonTitle;
            tctOpportunityCost.SetTimeCost(cost);
        }

        /// <summary>
        /// Hides the collect button
        /// </summary>
        public void HideCollectButton()
        {
            EnableButton(btnCollect, false);
        }

        /// <summary>
        /// Hides the opportunity button
        /// </summary>
        public void HideOpportunityButton()
        {
            // The old listener stays attached while hidden, until the next SetOpportunityButton.
            EnableButton(btnOpportunity, false);
        }
        
        /// <summary>
        /// Show or hide the given button
        /// </summary>
        private void EnableButton(Button btn, bool enable)
        {
            btn.gameObject.SetActive(enable);
        }

        private void OnValidate()
        {
            
        }
    }
}
