/*
 * Fills one row of a vanquished list. The enemy name is localized from its key, the count is
 * written with SetText, and the type column shows a localized shared or wounded label.
 */
using Vellezo.Rlcs.Characters.Records;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Characters.UI
{
    /// <summary>
    /// Row of a list of vanquished enemies: name, how many, and whether they were shared or wounded kills.
    /// </summary>
    public class VanquishedListItem : MonoBehaviour
    {
        [SerializeField]
        private Text txtName;
        [SerializeField]
        private Text txtQuantity;
        [SerializeField]
        private Text txtVanquishedType;

        [Header("Data Containers")]
        [Tooltip("Localization key shown for enemies vanquished together with others")]
        [SerializeField]
        private string sharedLocKey;
        [Tooltip("Localization key shown for enemies only wounded by the player")]
        [SerializeField]
        private string woundedLocKey;

        public void SetVanquished(string nameLocKey, int quantity, VanquishedType vanquishedType)
        {
            // One translator lookup serves every localized text in this call.
            var translator = TranslationLocator.Translator;

            txtName.text = translator.LocalizeKey(nameLocKey);
            txtQuantity.SetText(quantity);

            // Only Shared and Wounded get a label; any other type empties the column, which also
            // overwrites text left by an earlier call on the same row.
            switch (vanquishedType)
            {
                case VanquishedType.Shared:
                    txtVanquishedType.text = translator.LocalizeKey(sharedLocKey);
                    break;
                case VanquishedType.Wounded:
                    txtVanquishedType.text = translator.LocalizeKey(woundedLocKey);
                    break;
                default:
                    txtVanquishedType.text = string.Empty;
                    break;
            }
        }
    }
}
