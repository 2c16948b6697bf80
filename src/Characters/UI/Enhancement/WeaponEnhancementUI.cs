/*
 * Shows one weapon option on the enhancement screen and lets the player select or compare it. Init
 * must run before any click, because it stores the enhancement, label set and comparison view that
 * the click handlers use, then writes the name and cost. PointsAvailableChanged recomputes the
 * selected mark and the select button. Compare builds fresh wrappers for this option and for the
 * currently selected weapon.
 */
using Vellezo.Rlcs.Characters.Enhancement;
using Vellezo.Rlcs.Equipment.Weapons;
using Vellezo.Rlcs.Inventory.UI;
using Vellezo.Rlcs.Inventory.UI.Items;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Characters.UI.Enhancement
{
    public class WeaponEnhancementUI : MonoBehaviour, IEnhancementUI
    {
        [SerializeField] private WeaponEnhancementData containedWeapon;

        [Space(10f)]
        [SerializeField] private Text txtName;
        [SerializeField] private Text txtCost;
        [SerializeField, Tooltip("Shown while this weapon is selected")] private GameObject selectedMark;
        [SerializeField] private Button btnSelect;
        [SerializeField] private Button btnCompare;

        private WeaponEnhancement enhancement;
        private WeaponDetailsLabelSet labelSet;
        private ItemPairComparison comparison;

        public WeaponEnhancementData ContainedWeapon { get => containedWeapon; }

        public void Init(WeaponEnhancement enhancement, WeaponDetailsLabelSet labelSet, ItemPairComparison comparison)
        {
            this.enhancement = enhancement;
            this.labelSet = labelSet;
            this.comparison = comparison;

            // A throwaway weapon is built from the data just to read its display name.
            txtName.text = containedWeapon.WeaponSpecificData.MakeWeapon().DisplayName();
            txtCost.text = containedWeapon.Cost.ToString();

            PointsAvailableChanged();
        }

        public void PointsAvailableChanged()
        {
            // An option counts as selected when its weapon data is the enhancement's selected
            // weapon data.
            bool selected = enhancement.WeaponSelected == containedWeapon.WeaponSpecificData;

            selectedMark.SetActive(selected);
            // The selected option's button stays disabled even when the option could otherwise be
            // selected.
            btnSelect.interactable = !selected && enhancement.Selectable(containedWeapon);
        }

        private void Awake()
        {
            btnSelect.onClick.AddListener(() => enhancement.SelectWeapon(containedWeapon));
            btnCompare.onClick.AddListener(Compare);
        }

        private void Compare()
        {
            comparison.LoadComparison(MakeWrapper(containedWeapon.WeaponSpecificData), MakeWrapper(enhancement.WeaponSelected));
        }

        private IItemWrapper MakeWrapper(WeaponSpecificData weaponData)
        {
            Weapon weapon = weaponData.MakeWeapon();
            return new WeaponWrapper(weapon, new WeaponDetailsWriter(weapon, labelSet));
        }

        private void OnValidate()
        {
        }
    }
}
