/*
 * A side-by-side panel that shows details for a candidate item next to the current one.
 * LoadComparison makes the panel visible and fills both views. The close button hides it again,
 * and that listener is wired in Awake.
 */
using Vellezo.Rlcs.Inventory.UI;
using Vellezo.Rlcs.Inventory.UI.Items;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Characters.UI.Enhancement
{
    public class ItemPairComparison : MonoBehaviour
    {
        [SerializeField] private ItemDetailsView comparingItem = null;
        [SerializeField] private ItemDetailsView currentItem = null;
        
        [Space(10f)]
        [SerializeField] private Button btnClose = null;
        
        public void LoadComparison(IItemWrapper itemToCompare, IItemWrapper currentItem)
        {
            // Activating first shows the panel even when it starts hidden. Calling this again
            // while it is open simply refreshes both views.
            gameObject.SetActive(true);
            
            comparingItem.Display(itemToCompare.GetDetails());
            // The parameter shadows the field of the same name, so `this.` is needed to reach the
            // view.
            this.currentItem.Display(currentItem.GetDetails());
        }

        private void Awake()
        {
            btnClose.onClick.AddListener(Close);
        }
        
        private void Close()
        {
            gameObject.SetActive(false);
        }
        
        private void OnValidate()
        {
        }

    }
}
