/*
 * Writes the display name of each equipped item in an inventory into five text fields.
 */
using Vellezo.Rlcs.Inventory;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.Fighters.Details.UI
{
    public class NPFighterEquipmentDisplay : MonoBehaviour, IFighterEquipmentDisplay
    {
        [SerializeField]
        private Text txtWeapon;

        [SerializeField]
        private Text txtShield;

        [SerializeField]
        private Text txtHelmet;

        [SerializeField]
        private Text txtArmor;

        [SerializeField]
        private Text txtLeggings;

        public void DisplayEquipment(CharInventory inventory)
        {
            // The weapon is read without a null-conditional, so a held weapon is required. An
            // empty shield, helmet, armor or leggings slot yields null text, which leaves that
            // field blank.
            txtWeapon.text = inventory.Weapon.HeldWeapon.DisplayName();
            txtShield.text = inventory.Shield.HeldShield?.DisplayName();
            txtHelmet.text = inventory.Helmet.WornItem?.DisplayName();
            txtArmor.text = inventory.Armor.WornItem?.DisplayName();
            txtLeggings.text = inventory.Leggings.WornItem?.DisplayName();
        }

        #region Private Methods

        private void OnValidate()
        {
        }

        #endregion Private Methods
    }
}
