/*
 * Empties a defeated character's inventory into a loot container. Each armor slot adds its worn
 * piece and its stash as armor. Each weapon is either kept or turned into money through the
 * scrapper, and the held shield always goes in as money. The scrapper is set at construction and
 * is the only state.
 */
namespace Vellezo.Rlcs.Combat.Looting {
    using Vellezo.Rlcs.Characters;
    using Vellezo.Rlcs.Characters.Skills;
    using Vellezo.Rlcs.Equipment.Weapons;
    using Vellezo.Rlcs.Inventory.Slots;

    public class DefeatedLootPlunderer : ILootPlunderer {
        private LootMoneyScrapper scrapper;

        public DefeatedLootPlunderer(LootMoneyScrapper scrapper) {
            this.scrapper = scrapper;
        }

        public void PlunderDefeated(ICharacter defeated, ILootContainer container) {
            Vellezo.Rlcs.Inventory.CharInventory inventory = defeated.Inventory;
            ProcessArmorSlot(container, inventory.Helmet);
            ProcessArmorSlot(container, inventory.Armor);
            ProcessArmorSlot(container, inventory.Leggings);

            // The held weapon follows the same keep-or-scrap rule as the stashed ones.
            IWeapon heldWeapon = inventory.Weapon.HeldWeapon;
            ProcessWeapon(container, heldWeapon);
            foreach (IWeapon weapon in inventory.Weapon.Stash.GetItems()) {
                ProcessWeapon(container, weapon);
            }

            // With no held shield, the null-conditional gives a price of 0, and ScrapValue(0) is
            // still added to the container.
            container.AddMoneyEquivalent(scrapper.ScrapValue(inventory.Shield.HeldShield?.Price() ?? 0));
        }

        private void ProcessArmorSlot(ILootContainer container, ArmorSlot slot) {
            container.AddArmor(slot.WornItem);
            container.AddArmors(slot.Stash.GetItems());
        }

        /// <summary>
        /// A weapon the player can use is added whole. Any other weapon is replaced by its scrapped
        /// price, never both.
        /// </summary>
        private void ProcessWeapon(ILootContainer container, IWeapon weapon) {
            if (IsSuitableForPlayer(weapon)) {
                container.AddWeapon(weapon);
                return;
            }

            container.AddMoneyEquivalent(scrapper.ScrapValue(weapon.Price()));
        }

        /// <summary>
        /// Only weapons with the short-sword skill type count as usable, so every other skill type
        /// is scrapped.
        /// </summary>
        private bool IsSuitableForPlayer(IWeapon weapon) {
            return weapon.SkillType == WeaponSkillType.ShortSword;
        }
    }
}
