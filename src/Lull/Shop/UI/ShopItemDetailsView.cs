/*
 * Panel showing a shop item's details and price, with Compare and Buy buttons. Display sets the
 * details and stores the price. EnableButtons then shows the button group and rewires both buttons
 * for the given item, so Display must come first for the affordability check to see the right
 * price. Buying calls the purchaser and then raises Purchase carrying the single item.
 */
namespace Vellezo.Rlcs.Lull.Shop.UI {
  using System;
  using UnityEngine;
  using UnityEngine.UI;
  using Characters;
  using Inventory;
  using Inventory.CustomEvents;
  using Inventory.UI;
  using Inventory.UI.Items;
  using Utils;

  public class ShopItemDetailsView : MonoBehaviour {
    [SerializeField] private Button btnCompare;
    [SerializeField] private Button btnBuy;

    [SerializeField] private ItemDetailsView detailsView;
    [SerializeField] private Text txtPrice;

    [SerializeField]
    [Tooltip("CanvasGroup of the container for the buttons of this view")]
    private CanvasGroup canvasGroup;

    [Space(10)]
    [SerializeField]
    [Tooltip("Object responsible for showing the comparison between a shop item and an equipped item")]
    private ItemComparison comparisonPrefab;
    [SerializeField]
    [Tooltip("Object responsible for handling the item purchase")]
    private ItemPurchaser purchaser;
    [SerializeField]
    [Tooltip("When a sub window of this one is generated (for instance an equip confirm for a buy action), assign it to this parent")]
    private RectTransform subWindowsParent;

    private int itemPrice;

    public event EventHandler<InventoryEventArgs> Purchase;

    public void HideDetails() {
      CanvasGroupManipulator.Hide(canvasGroup);
    }

    /// <summary>
    /// Clears the details with an empty info object and hides the buttons.
    /// </summary>
    public void Reset() {
      detailsView.Display(new ItemInfoForDisplay(string.Empty));
      HideDetails();
    }
    public void EnableButtons(IItemWrapper currentItem) {
      CanvasGroupManipulator.Show(canvasGroup);

      // Listeners are cleared each time so a click acts only on the latest item, not on every item
      // selected before.
      btnCompare.onClick.RemoveAllListeners();
      btnCompare.onClick.AddListener(() => {
        // Each click creates a new comparison window under subWindowsParent.
        var comparison = GameObject.Instantiate(comparisonPrefab, subWindowsParent);
        comparison.LoadComparison(currentItem);
      });

      btnBuy.onClick.RemoveAllListeners();

      // Affordability is decided here, when the buttons are enabled. With wealth 50 and price 60
      // the button is disabled and gets no listener.
      var money = PlayerLocator.GetPlayer().Money;
      if (money.Wealth >= itemPrice) {
        btnBuy.interactable = true;
        btnBuy.onClick.AddListener(() => {
          purchaser.Purchase(currentItem, money, itemPrice);
          Purchase?.Invoke(this, new InventoryEventArgs(new IItemWrapper[] { currentItem }));
        });
      } else {
        btnBuy.interactable = false;
      }
    }
    public void Display(ItemInfoForDisplay displayInfo, int price) {
      detailsView.Display(displayInfo);
      itemPrice = price;
      txtPrice.text = itemPrice.ToString();
    }

    /// <summary>
    /// Starts hidden until an item is selected.
    /// </summary>
    private void Awake() {
      HideDetails();
    }

    private void OnValidate() {}
  }
}
