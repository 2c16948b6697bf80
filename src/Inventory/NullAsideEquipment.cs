/*
 * Do-nothing IAsideEquipment that CharInventory uses until a real one is assigned.
 */
namespace Vellezo.Rlcs.Inventory
{
    class NullAsideEquipment : IAsideEquipment
    {
        public void PutAside(CharInventory inv) {}
        public void Restore(CharInventory inv) {}
        public void ClearAll() {}
    }
}
