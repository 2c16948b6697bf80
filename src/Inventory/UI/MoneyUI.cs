/*
 * Shows the player's wealth as formatted integer text. The value is read in Awake and again only
 * when Refresh is called.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Inventory.UI
{
    public class MoneyUI : MonoBehaviour
    {
        [SerializeField]
        private Text txtCurrentMoney;

        public void Refresh()
        {
            txtCurrentMoney.text = ReadableValue.ReadableGenericValInteger(PlayerLocator.GetPlayer().Money.Wealth);
        }

        private void Awake()
        {
            Refresh();
        }

        private void OnValidate() { return; }
    }
}
