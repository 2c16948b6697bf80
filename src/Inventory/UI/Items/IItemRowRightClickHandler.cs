/*
 * Attaches right-click behaviour for a wrapped item to a RightClickButton in an item row.
 */
using Vellezo.Rlcs.Common.UI;

namespace Vellezo.Rlcs.Inventory.UI.Items
{
    /// <summary>
    /// 
    /// PATTERNS: STRATEGY, COMMAND
    /// </summary>
    public interface IItemRowRightClickHandler
    {
        void RegisterRightClick(IItemWrapper item, RightClickButton btn);
    }
}
