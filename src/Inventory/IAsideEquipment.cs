/*
 * Puts a character inventory's equipment aside and restores it later, or clears everything stored.
 */
namespace Vellezo.Rlcs.Inventory
{
    /// <summary>
    /// 
    /// PATTERNS: MEMENTO
    /// </summary>
    public interface IAsideEquipment
    {
        void PutAside(CharInventory inv);
        void Restore(CharInventory inv);
        void ClearAll();
    }
}
