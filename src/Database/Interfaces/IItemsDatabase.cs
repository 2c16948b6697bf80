/*
 * Looks up equipment by string id and builds a new armor, weapon or shield from it, with optional
 * modifiers for armor and a quality for weapons.
 */
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Equipment.Shields;
using Vellezo.Rlcs.Equipment.Weapons;

namespace Vellezo.Rlcs.Equipment.Database
{
    public interface IItemsDatabase
    {
        Armor GetArmorPiece(string armorId, IArmorCover modCover, int? modMQ, IArmorPenalty modPenalties);
        Weapon GetWeapon(string weaponId, IWeaponQuality wpnQuality);
        Shield GetShield(string shieldId);
    }
}
