/*
 * Keeps the player from leaving a trade without a wielded weapon, treating the slot as empty when
 * the held weapon's IsReal is false. AfterSale only swaps in the highest-priced stashed weapon.
 * AfterShop does the same when the stash has weapons; when the stash is empty, it builds the
 * configured substitute sword, charges its price plus the markup, wields it and raises an alert
 * showing that charge. Both entry points do nothing when a real weapon is already held.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Equipment.Weapons;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Management.Alerts;
using System.Linq;
using UnityEngine;

namespace Vellezo.Rlcs.Lull.Shop
{
    /// <summary>
    /// Handles cases when the player would end the trade Weaponless.
    /// </summary>
    public class AfterTradeValidator : ScriptableObject
    {
        #region Editor fields
        /// <summary>
        /// The two alert strings are localization keys passed to LocalizeKey before dispatch, while
        /// the placeholder is the token that SetParam replaces with the charged price.
        /// </summary>
        [Header("Alerts")]
        [SerializeField, Tooltip("This alert message will be used when the weapon slot is empty, but there are weapons in the stash")]
        private string weaponSubstitutionAlert;
        [SerializeField, Tooltip("This alert message will be used when the player is totally unarmed")]
        private string weaponlessAlert;
        [SerializeField, Tooltip("Price placeholder string in alerts")]
        private string pricePlaceholder;

        [Space(10)]
        [Header("Substitute weapon")]
        [SerializeField, Tooltip("The player will get this sword if he remains weaponless")]
        private WeaponSpecificData crappySword;
        [SerializeField, Tooltip("Added to the normal value of the crappy sword")]
        private int crappySwordMarkup;
        #endregion

        #region Public methods
        public void AfterSale(Inventory.CharInventory inventory, ILocalizer translator)
        {
            WieldMostValuableStackedWeapon(inventory, translator);
        }

        public void AfterShop(IPlayer player, ILocalizer translator)
        {
            Inventory.CharInventory inventory = player.Inventory;
            if (!IsWeaponSlotEmpty(inventory))
            {
                return;
            }

            if (inventory.Weapon.Stash.GetItems().Count() == 0)
            {
                IWeapon crappySword = this.crappySword.MakeWeapon();
                // The charge is the sword's own price plus the flat markup, so a sword priced 30
                // with a markup of 5 takes 35 from the player.
                int price = crappySword.Price() + crappySwordMarkup;
                player.Money.ChangeMoney(-price);
                inventory.WieldWeapon(crappySword);
                string alertText = translator.LocalizeKey(weaponlessAlert);
                alertText = translator.SetParam(alertText, pricePlaceholder, price);
                AlertDispatcher.Dispatch(alertText);
            }
            else
            {
                WieldMostValuableStackedWeapon(inventory, translator);
            }
        }
        #endregion

        #region Helper methods
        private bool IsWeaponSlotEmpty(Inventory.CharInventory inventory)
        {
            return !inventory.Weapon.HeldWeapon.IsReal;
        }

        private void WieldMostValuableStackedWeapon(Inventory.CharInventory inventory, ILocalizer translator)
        {
            if (IsWeaponSlotEmpty(inventory))
            {
                var stashedWeapons = inventory.Weapon.Stash.GetItems();
                if (stashedWeapons.Count() > 0)
                {
                    // Takes the most expensive weapon.
                    var expensiveWeapon = stashedWeapons.OrderByDescending(w => w.Price()).FirstOrDefault();
                    // Taken out of the stash before wielding so the weapon does not stay listed in
                    // the stash once it is held.
                    inventory.Weapon.Stash.RemoveItem(expensiveWeapon);
                    inventory.WieldWeapon(expensiveWeapon);
                    AlertDispatcher.Dispatch(translator.LocalizeKey(weaponSubstitutionAlert));
                }
            }
        }

        private void OnValidate()
        {
        }
        #endregion
    }
}
