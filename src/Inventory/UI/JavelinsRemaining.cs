/*
 * Writes the player's current javelin count into a text field. The count is read from the player
 * on each call, and EquipmentScreen calls this from Open.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Inventory.UI
{
    public class JavelinsRemaining : MonoBehaviour
    {
        [SerializeField]
        private Text txtNumJavelins;

        public void RefreshCurrentJavelins()
        {
            UIHelper.SetText(txtNumJavelins, PlayerLocator.GetPlayer().Inventory.Javelin.Javelins);
        }

        private void OnValidate() { return; }
    }
}
