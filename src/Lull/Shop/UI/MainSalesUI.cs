/*
 * Wires the sale screen's close button to SalesHandler.Close and its help button to showing the
 * help alerts, once in Awake.
 */
using Vellezo.Rlcs.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Lull.Shop.UI {
  
  public class MainSalesUI : MonoBehaviour {
    [SerializeField]
    private SalesHandler salesHandler;
    
    [SerializeField]
    private Button btnClose;
    
    [SerializeField]
    private Button btnHelp;
    [SerializeField]
    private AlertSet helpAlerts;
    
    private void Awake() {
      btnClose.onClick.AddListener(salesHandler.Close);
      btnHelp.onClick.AddListener(helpAlerts.DisplayMessages);
    }
    
    private void OnValidate() {}
    
  }
}
