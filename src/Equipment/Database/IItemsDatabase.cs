/*
 * Builds equipment from an item id: armor also takes cover, penalty and nullable material-quality
 * modifiers, weapons take a quality, and shields take only the id.
 */
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Equipment.Shields;
using Vellezo.Rlcs.Equipment.Weapons;

namespace Vellezo.Rlcs.Equipment.Database
{
    public interface IItemsDatabase
    {
        Armor GetArmorPiece(string itemId, IArmorCover modCover, int? modMQ, IArmorPenalty modPenalties);
        Weapon GetWeapon(string itemId, IWeaponQuality wpnQuality);
        Shield GetShield(string itemId);
    }
}
