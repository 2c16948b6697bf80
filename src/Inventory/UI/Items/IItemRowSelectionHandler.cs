/*
 * Attaches selection behaviour for a wrapped item to a Unity UI Button.
 */
using UnityEngine.UI;

namespace Vellezo.Rlcs.Inventory.UI.Items
{
    /// <summary>
    /// 
    /// PATTERNS: STRATEGY
    /// </summary>
    public interface IItemRowSelectionHandler
    {
        void RegisterSelection(IItemWrapper item, Button btn);
    }
}
