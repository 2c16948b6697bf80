/*
 * Shows a shop item's details beside those of the item the player has equipped in the same slot.
 * The panel destroys itself when its close button is pressed.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Equipment;
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Equipment.Weapons;
using Vellezo.Rlcs.Inventory;
using Vellezo.Rlcs.Inventory.UI;
using Vellezo.Rlcs.Inventory.UI.InfoRetrievers;
using Vellezo.Rlcs.Inventory.UI.Items;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Lull.Shop.UI {
  
  public class ItemComparison : MonoBehaviour {
    [SerializeField]
    private ItemDetailsView comparingItem;
    [SerializeField]
    private ItemDetailsView equippedItem;
    
    [Space(10)]
    [SerializeField]
    private WeaponDetailsLabelSet weaponLabelSet;
    [SerializeField]
    private ArmorDetailsLabelSet armorLabelSet;
    
    [SerializeField]
    private Button btnClose;
    
    public void LoadComparison(IItemWrapper itemToCompare) {
      comparingItem.Display(itemToCompare.GetDetails());
      // The equipped side is chosen by the compared item's equipment type, read from the player's
      // inventory at call time.
      IItemDisplayInfoRetriever equippedItemInfo =  GetEquippedItem(itemToCompare.Item.EqType);
      equippedItem.Display(equippedItemInfo.RetrieveInfo());
    }
    
    private IItemDisplayInfoRetriever GetEquippedItem(EquipmentType eqType) {
      CharInventory inventory = PlayerLocator.GetPlayer().Inventory;
      // Weapons read the held weapon and use the weapon labels. Every other type is treated as
      // armor.
      if(eqType == EquipmentType.Weapon) {
        return new WeaponDisplayInfoRetriever(inventory.Weapon.HeldWeapon, weaponLabelSet);
      }
      else {
        Armor displayedArmor = null;
        // Armor, Helmet and Greaves map to the Armor, Helmet and Leggings slots. Any other type
        // leaves displayedArmor null, and that null is passed to the retriever as is.
        switch(eqType) {
          case EquipmentType.Armor:
            displayedArmor = inventory.Armor.WornItem;
            break;
          case EquipmentType.Helmet:
            displayedArmor = inventory.Helmet.WornItem;
            break;
          case EquipmentType.Greaves:
            displayedArmor = inventory.Leggings.WornItem;
            break;
        }
        return new ArmorDisplayInfoRetriever(displayedArmor, armorLabelSet);
      }
    }
    
    private void Awake() {
      btnClose.onClick.AddListener(Close);
    }
    
    private void Close() {
      // Destroys the whole comparison object rather than hiding it, so each comparison needs a new
      // instance.
      Destroy(gameObject);
    }
    
    private void OnValidate() {}
  }
}
