/*
 * Shows the player's current money and rewrites it whenever the pouch raises WealthChanged.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Inventory;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Lull.Shop.UI {
  
  public class MoneyDisplay : MonoBehaviour {
    [SerializeField]
    private Text txtCurrentMoney;
    
    private void Awake() {
      UpdateMoney();
      // The text is set once before subscribing, so it is correct even if wealth never changes.
      GetMoneyPouch().WealthChanged += Money_WealthChanged;
    }
    
    private void OnDestroy() {
      // The pouch is fetched from the player again here, so the unsubscribe targets whichever
      // pouch the player holds at destroy time.
      GetMoneyPouch().WealthChanged -= Money_WealthChanged;
    }
    
    private void Money_WealthChanged(object sender, System.EventArgs e) {
      UpdateMoney();
    }
    
    private void UpdateMoney() {
      txtCurrentMoney.text = GetMoneyPouch().Wealth.ToString();
    }
    
    private MoneyPouch GetMoneyPouch() {
      return PlayerLocator.GetPlayer().Money;
    }
    
    private void OnValidate() {}
  }
}
