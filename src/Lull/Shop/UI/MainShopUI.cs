/*
 * Drives the shop screen's controls. The search button requests a new stock and hides the title,
 * and the sell button opens the sale screen. The title is shown only while the shop has no items,
 * and it is refreshed on enable and whenever ShopHandler republishes. TurnButtonMonitor is given
 * the turn runner and the search button. The board's close handling is installed in Start, after
 * every Awake has run.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Common;
using Vellezo.Rlcs.Common.Confirms;
using Vellezo.Rlcs.Common.UI;
using Vellezo.Rlcs.Inventory.UI;
using Vellezo.Rlcs.Lull.Turns;
using Vellezo.Rlcs.Lull.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Lull.Shop.UI {
  
  public class MainShopUI : MonoBehaviour {
    [SerializeField]
    private Button btnSearch;
    [SerializeField]
    private Button btnSell;
    
    [SerializeField]
    private Text txtTitle;
    [Space(10)]
    [SerializeField]
    private ModalConfirmFactory modalConfirmFactory;
    [SerializeField]
    [Tooltip("Search confirm message configuration data")]
    private ConfirmData searchConfirmRequest;
    [SerializeField]
    [Tooltip("Close confirm message configuration data")]
    private ConfirmData closeConfirmRequest;
    
    [Space(10)]
    [SerializeField]
    private ShopHandler shopHandler;
    
    [SerializeField]
    private SubBoard shopSubBoard;
    
    [Space(10)]
    [SerializeField]
    private TurnRunner turnRunner;
    
    private TurnButtonMonitor turnButtonMonitor;
    
    private void Awake() {
      SetBeforeSearchTitle();
      btnSearch.onClick.AddListener(GenerateShopRequest);
      // Listeners run in order, so the title is hidden right after the request. This happens even
      // while a confirm is still open. The next republish or enable sets it back from HasItems.
      btnSearch.onClick.AddListener(SetAfterSearchTitle);
      btnSell.onClick.AddListener(shopHandler.GoToSell);
      turnButtonMonitor = new TurnButtonMonitor(turnRunner, btnSearch);
      turnButtonMonitor.StartMonitoring();
      shopHandler.ShopRepublished += ShopHandler_ShopRepublished;
    }
    
    private void OnEnable() {
      RefreshTitle();
    }
    
    private void Start() {
      ShopCloseRequestHandler closeRegulator =
        new ShopCloseRequestHandler(shopHandler, modalConfirmFactory, closeConfirmRequest);
      shopSubBoard.SetCloseRequestHandler(closeRegulator);
    }
    
    private void OnDestroy() {
      shopHandler.ShopRepublished -= ShopHandler_ShopRepublished;
    }
    
    private void ShopHandler_ShopRepublished(object sender, System.EventArgs e) {
      RefreshTitle();
    }
    
    private void RefreshTitle() {
      if(!shopHandler.HasItems) {
        SetBeforeSearchTitle();
      }
      else {
        SetAfterSearchTitle();
      }
    }
    
    private void SetBeforeSearchTitle() {
      txtTitle.gameObject.SetActive(true);
    }
    
    private void SetAfterSearchTitle() {
      txtTitle.gameObject.SetActive(false);
    }
    
    private void GenerateShopRequest() {
      // A confirm is asked for only when a search would replace an existing stock and that confirm
      // has not been stopped. Otherwise the search runs at once.
      if(shopHandler.HasItems && !modalConfirmFactory.IsConfirmStopped(searchConfirmRequest)) {
        ConfirmInitializer confirmInit = new ConfirmInitializer(searchConfirmRequest);
        // The search runs only if the player accepts the modal.
        confirmInit.OkAction = shopHandler.RequestGenerateShop;
        modalConfirmFactory.MakeModalConfirm(confirmInit);
      }
      else {
        shopHandler.RequestGenerateShop();
      }
    }
    
    private void OnValidate() {}
  }
}
