/*
 * Shows one armor option on the enhancement screen and lets the player select or compare it. Init
 * must run before any click, because it stores the enhancement, label set and comparison view that
 * the click handlers use, then writes the name and cost. PointsAvailableChanged recomputes the
 * selected mark and the select button. Compare builds fresh wrappers for this option and for the
 * selected armor.
 */
using Vellezo.Rlcs.Characters.Enhancement;
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Inventory.UI;
using Vellezo.Rlcs.Inventory.UI.Items;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Characters.UI.Enhancement
{
    public class ArmorEnhancementUI : MonoBehaviour, IEnhancementUI
    {
        [SerializeField] private ArmorEnhancementData containedArmor;

        [Space(10f)]
        [SerializeField] private Text txtName;
        [SerializeField] private Text txtCost;
        [SerializeField, Tooltip("Shown while this armor is selected")] private GameObject selectedMark;
        [SerializeField] private Button btnSelect;
        [SerializeField] private Button btnCompare;

        private ArmorEnhancement enhancement;
        private ArmorDetailsLabelSet labelSet;
        private ItemPairComparison comparison;

        public ArmorEnhancementData ContainedArmor { get => containedArmor; }

        public void Init(ArmorEnhancement enhancement, ArmorDetailsLabelSet labelSet, ItemPairComparison comparison)
        {
            this.enhancement = enhancement;
            this.labelSet = labelSet;
            this.comparison = comparison;

            // A throwaway armor is built from the data just to read its display name.
            txtName.text = containedArmor.ArmorSpecificData.MakeArmor().DisplayName();
            txtCost.text = containedArmor.Cost.ToString();

            PointsAvailableChanged();
        }

        public void PointsAvailableChanged()
        {
            // An option counts as selected when its armor data is the enhancement's selected armor
            // data.
            bool selected = enhancement.ArmorSelected == containedArmor.ArmorSpecificData;

            selectedMark.SetActive(selected);
            // The selected option's button stays disabled even when the option could otherwise be
            // selected.
            btnSelect.interactable = !selected && enhancement.Selectable(containedArmor);
        }

        private void Awake()
        {
            btnSelect.onClick.AddListener(() => enhancement.SelectArmor(containedArmor));
            btnCompare.onClick.AddListener(Compare);
        }

        private void Compare()
        {
            comparison.LoadComparison(MakeWrapper(containedArmor.ArmorSpecificData), MakeWrapper(enhancement.ArmorSelected));
        }

        private IItemWrapper MakeWrapper(ArmorSpecificData armorData)
        {
            Armor armor = armorData.MakeArmor();
            return new ArmorWrapper(armor, new ArmorDetailsWriter(armor, labelSet));
        }

        private void OnValidate()
        {
        }
    }
}
