/*
 * Fills four parallel columns with one text per body part of the player, each text instantiated
 * from a prefab: body part names, damage protection, anti-armor resistance and total cover. Each
 * Refresh destroys the texts made by the previous one and rebuilds them from the player's current
 * cover calculation. Because every body part adds exactly one text to each column, rows stay
 * aligned by index. It runs on enable and whenever EquipmentScreen reports an equipment change.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Anatomy;
using Vellezo.Rlcs.Combat.Settings;
using Vellezo.Rlcs.Equipment.Armors.Cover;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Utils;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Inventory.UI.Summaries
{
    public class CoverSummary : MonoBehaviour
    {
        [SerializeField]
        private ArmorBypassSettings armorSettings;

        [Space(10f)]
        [SerializeField]
        private RectTransform bpNamesContainer;

        [SerializeField]
        private RectTransform dpContainer;

        [SerializeField]
        private RectTransform aarContainer;

        [SerializeField]
        private RectTransform coverContainer;

        [SerializeField]
        private Text txtSummaryPrefab;

        [Space(10f)]
        [SerializeField]
        private string multiValueSeparator;

        /// <summary>
        /// Every created text is tracked here so ClearTexts can destroy it. The list is created in
        /// Awake, so Refresh must not run before Awake.
        /// </summary>
        private List<Text> valueTexts;

        public void Refresh()
        {
            ClearTexts();
            PopulateSummary();
        }

        private void Awake()
        {
            valueTexts = new List<Text>();
        }

        private void OnEnable()
        {
            Refresh();
        }

        private void PopulateSummary()
        {
            IPlayer player = PlayerLocator.GetPlayer();
            ICoverCalculator coverCalc = player.CoverCalculator;
            ILocalizer translator = TranslationLocator.Translator;

            foreach (BodyPartType bodyPart in player.Body.Parts)
            {
                // The cover for each body part is calculated with the configured maximum armor
                // cover passed in.
                CoveringArmor covAtBp = coverCalc.CalculateCover(bodyPart, armorSettings.MaxArmorCover);
                AddText(bpNamesContainer, bodyPart.GetLocalizedBodyPartName(translator));

                ProtectionDataPerBodyPart pdpbp = covAtBp.GetProtectionValuesForDisplay();
                // A body part can have several values. They are joined with the separator, so 3
                // and 5 with " / " become "3 / 5", and no values give an empty string.
                AddText(dpContainer, AggregateMultiValues(pdpbp.DamageProtections));
                AddText(aarContainer, AggregateMultiValues(pdpbp.AntiArmorResistances));

                AddText(coverContainer, covAtBp.TotalCover);
            }
        }

        private string AggregateMultiValues(IEnumerable<int> values)
        {
            return string.Join(multiValueSeparator, values);
        }

        /// <summary>
        /// The float overload formats the value with ReadableGenericValInteger, then uses the
        /// string overload.
        /// </summary>
        private void AddText(RectTransform container, float content)
        {
            AddText(container, ReadableValue.ReadableGenericValInteger(content));
        }

        private void AddText(RectTransform container, string content)
        {
            var txt = Instantiate(txtSummaryPrefab, container);
            txt.text = content;
            valueTexts.Add(txt);
        }

        private void ClearTexts()
        {
            foreach (var txt in valueTexts)
            {
                // Unity's Destroy is deferred to the end of the frame, while the list is cleared
                // at once so the texts created next are not removed along with these.
                Destroy(txt.gameObject);
            }

            valueTexts.Clear();
        }

        private void OnValidate() { return; }
    }
}
