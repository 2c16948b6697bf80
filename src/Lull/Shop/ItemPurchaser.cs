using Vellezo.Rlcs.Common.Confirms;
using Vellezo.Rlcs.Inventory;
using Vellezo.Rlcs.Inventory.UI.Items;
using UnityEngine;

namespace Vellezo.Rlcs.Lull.Shop
{
    /// <summary>
    /// Instance of this class executes the purchase of an item and handles the process around it.
    /// </summary>
    public class ItemPurchaser : ScriptableObject
    {
        #region Editor fields
        [SerializeField, Tooltip("Localization key of the equip bought item confirm text")]
        private ConfirmData confirmData;
        [SerializeField, Tooltip("Confirm prefab used for asking the player if he wants to equip the recently bought item")]
        private ModalConfirmFactory confirmFactory;
        #endregion

        #region Public methods
        /// <summary>
        /// Executes the purchase.
        /// </summary>
        /// <param name="boughtItem">The item that's being bought.</param>
        /// <param name="pouch">Player's MoneyPouch.</param>
        /// <param name="price">The price to be paid.</param>
        public void Purchase(IItemWrapper boughtItem, MoneyPouch pouch, int price)
        {
            // The item is stashed and paid for before any confirm is shown. If the player
            // declines, it stays in the stash and the money is still spent.
            boughtItem.StashItem();
            pouch.ChangeMoney(-price);

            // When the confirm is stopped, no dialog appears and the bought item is never equipped
            // automatically.
            if (!confirmFactory.IsConfirmStopped(confirmData))
            {
                // The OK action captures boughtItem, so equipping happens later, only if the
                // player accepts.
                ConfirmInitializer confirmInitializer = new(confirmData)
                {
                    OkAction = () => EquipBoughtItem(boughtItem)
                };
                confirmFactory.MakeModalConfirm(confirmInitializer);
            }
        }
        #endregion

        #region Helper methods
        private void EquipBoughtItem(IItemWrapper boughtItem)
        {
            boughtItem.EquipItem();
        }

        private void OnValidate()
        {
        }
        #endregion
    }
}
