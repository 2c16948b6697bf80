/*
 * Implements the item lookup over three typed tables, one each for armor, weapon and shield type
 * data, all filled once in the constructor. Each getter follows the same three steps. A null or
 * empty id returns null without a log message. An id that is not in its table logs an error and
 * also returns null. A known id produces a fresh item object built from the stored type data, so
 * callers never share an instance between two calls.
 */
using System.Collections.Generic;
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Equipment.Database;
using Vellezo.Rlcs.Equipment.Shields;
using Vellezo.Rlcs.Equipment.Weapons;
using UnityEngine;

public class ItemsDatabase : IItemsDatabase {

    private ItemTypeDb<ArmorTypeData> armorDb;
    private ItemTypeDb<WeaponTypeData> weaponDb;
    private ItemTypeDb<ShieldTypeData> shieldDb;
    
    /// <summary>
    /// The constructor wraps each sequence of type data in its own table, and these tables are used
    /// for every later lookup.
    /// </summary>
    public ItemsDatabase(IEnumerable<ArmorTypeData> armorTypes, IEnumerable<WeaponTypeData> weaponTypes, IEnumerable<ShieldTypeData> shieldTypes) {
        this.armorDb = new ItemTypeDb<ArmorTypeData>(armorTypes);
        this.weaponDb = new ItemTypeDb<WeaponTypeData>(weaponTypes);
        this.shieldDb = new ItemTypeDb<ShieldTypeData>(shieldTypes);
    }
    
    public Armor GetArmorPiece(string armorId, IArmorCover modCover, int? modMQ, IArmorPenalty modPenalties) {
        if (string.IsNullOrEmpty(armorId))
            return null;

        if (!armorDb.ContainsKey(armorId)) {
            Debug.LogError("Attempted to load unknown armor id: " + armorId);
            return null;
        }

        // The modifiers are passed on as given, so null cover, quality or penalty arguments reach
        // the Armor constructor unchanged.
        return new Armor(armorDb[armorId], modCover, modMQ, modPenalties);
    }

    public Weapon GetWeapon(string weaponId, IWeaponQuality wpnQuality) {
        if (string.IsNullOrEmpty(weaponId))
            return null;

        if (!weaponDb.ContainsKey(weaponId)) {
            Debug.LogError("Attempted to load unknown weapon id: " + weaponId);
            return null;
        }

        return new Weapon(weaponDb[weaponId], wpnQuality);
    }

    public Shield GetShield(string shieldId) {
        if (string.IsNullOrEmpty(shieldId))
            return null;

        if (!shieldDb.ContainsKey(shieldId)) {
            Debug.LogError("Attempted to load unknown shield id: " + shieldId);
            return null;
        }

        return new Shield(shieldDb[shieldId]);
    }
}
