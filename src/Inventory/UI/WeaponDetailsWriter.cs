/*
 * Builds localized details for a weapon, plus the wield verb. The details are its skill type,
 * damage interval, anti-armor, handiness, reach, crafting and material quality, then a blank line
 * and the price. Unlike the armor writer, every row is written even when its value is zero.
 */
using Vellezo.Rlcs.Equipment.Weapons;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Utils;
using System.Text;

namespace Vellezo.Rlcs.Inventory.UI
{
    public class WeaponDetailsWriter : IItemDetailsWriter
    {
        private IWeapon weapon;
        private WeaponDetailsLabelSet labels;

        public WeaponDetailsWriter(IWeapon weapon, WeaponDetailsLabelSet labels)
        {
            this.weapon = weapon;
            this.labels = labels;
        }
        public string GetEquipVerb()
        {
            return TranslationLocator.Translator.LocalizeKey(labels.WieldVerb);
        }

        public string ProduceDetails()
        {
            var translator = TranslationLocator.Translator;

            // Two steps: the weapon's skill type is mapped to a localization key, then the key is
            // localized, so the row receives text that is already localized.
            string skillLocKey = labels.SkillLocKeys.KeyByWeaponType(weapon.SkillType);
            string skillType = translator.LocalizeKey(skillLocKey);

            StringBuilder sb = new StringBuilder();
            WriteDetailLine(sb, labels.SkillTypeTitle, skillType, translator);

            // Uses the weapon's raw minimum and maximum damage, with no strength scaling, unlike
            // DamageSummary.
            string damage = ReadableValue.DamageInterval(weapon.MinDamage, weapon.MaxDamage);
            WriteDetailLine(sb, labels.DamageTitle, damage, translator);

            WriteDetailLine(sb, labels.AntiArmorTitle, weapon.AntiArmor, translator);
            WriteDetailLine(sb, labels.HandinessTitle, ReadableValue.ReadableUnitTo100(weapon.Handiness), translator);
            WriteDetailLine(sb, labels.ReachTitle, weapon.Reach, translator);

            WriteDetailLine(sb, labels.CraftingQualityTitle, weapon.CraftingQuality, translator);
            WriteDetailLine(sb, labels.MaterialQualityTitle, weapon.MaterialQuality, translator);

            sb.AppendLine();
            WriteDetailLine(sb, labels.PriceTitle, weapon.Price(), translator);

            // Trim removes whitespace at both ends of the built text.
            return sb.ToString().Trim();
        }

        /// <summary>
        /// Both overloads forward to the matching TextComposer overload, so ProduceDetails can call
        /// one name for numeric and text rows.
        /// </summary>
        private void WriteDetailLine(StringBuilder sb, string key, int detail, ILocalizer translator)
        {
            TextComposer.AppendDetailLine(sb, key, detail, translator);
        }

        private void WriteDetailLine(StringBuilder sb, string key, string detail, ILocalizer translator)
        {
            TextComposer.AppendDetailLine(sb, key, detail, translator);
        }
    }
}
