/*
 * Base component for a shop sale tab tied to a Unity Toggle. Whenever the toggle turns on, or is
 * already on at Start, the tab passes itself to the SalesHandler to be loaded. Subclasses supply
 * the equipped item, the stash and the right-click handlers. They share the modal confirm factory
 * and the equipped-sale confirm data.
 */
namespace Vellezo.Rlcs.Lull.Shop.Tabs {
  using System.Collections.Generic;
  using UnityEngine;
  using UnityEngine.UI;
  using Vellezo.Rlcs.Characters;
  using Vellezo.Rlcs.Common.Confirms;
  using Vellezo.Rlcs.Equipment.Armors;
  using Vellezo.Rlcs.Equipment.Weapons;
  using Vellezo.Rlcs.Inventory;
  using Vellezo.Rlcs.Inventory.UI;
  using Vellezo.Rlcs.Inventory.UI.Items;
  using Vellezo.Rlcs.Lull.Shop.UI;

  [RequireComponent(typeof(Toggle))]
  public abstract class SaleTab : MonoBehaviour, ISaleTab {
    [SerializeField]
    private SalesHandler salesHandler;

    [Header("Modal confirm")]
    [Space(10)]
    [SerializeField]
    protected ModalConfirmFactory modalConfirmFactory;
    [SerializeField]
    [Tooltip("Configuration of the confirm to show when selling the equipped item")]
    protected ConfirmData equippedOnSaleConfirmData;

    private Toggle tabToggle;

    public abstract IItemWrapper GetEquippedItem(CharInventory inventory);
    public abstract IEnumerable<IItemWrapper> GetStash(CharInventory inventory);
    public abstract IItemRowRightClickHandler MakeEquippedOnSaleHandler(SellingItemList sellingItemList, bool noBackup);
    public abstract IItemRowRightClickHandler MakeNoLeftOnSaleHandler(SellingItemList sellingItemList);

    /// <summary>
    /// False here; WeaponSaleTab overrides it to return true.
    /// </summary>
    public virtual bool ReplaceEquipped { get { return false; } }

    /// <summary>
    /// Awake caches the Toggle and subscribes to it. Only a change to on triggers Selected, so
    /// switching away from the tab does nothing.
    /// </summary>
    private void Awake() {
      tabToggle = GetComponent<Toggle>();
      tabToggle.onValueChanged.AddListener(on => {
        if (on) {
          Selected();
        }
      });
    }
    /// <summary>
    /// Start covers a tab that begins already on, because the listener only hears later changes.
    /// </summary>
    private void Start() {
      if (tabToggle.isOn) {
        Selected();
      }
    }

    public void Selected() {
      Debug.Log("Sale tab clicked");
      salesHandler.LoadSaleTab(this);
    }

    protected virtual void OnValidate() {}
  }
}
