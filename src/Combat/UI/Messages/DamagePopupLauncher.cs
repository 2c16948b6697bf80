/*
 * Spawns damage popups as children of this object. Health changes are shown as plain integers and
 * stance changes are formatted by ReadableValue, and each popup is flagged with IsEnemy as it
 * stands at launch.
 */
using Vellezo.Rlcs.Utils;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.UI.Messages
{
    public class DamagePopupLauncher : MonoBehaviour
    {
        [SerializeField]
        private DamagePopup healthPopupPrefab;

        [SerializeField]
        private DamagePopup stancePopupPrefab;

        private bool isEnemy;
        public bool IsEnemy { get => isEnemy; set => isEnemy = value; }

        public void LaunchHealthPopup(int variation)
        {
            this.LaunchPopup(this.healthPopupPrefab, variation.ToString());
        }

        public void LaunchStancePopup(float variation)
        {
            this.LaunchPopup(this.stancePopupPrefab, ReadableValue.ReadableStance(variation, true));
        }

        private void LaunchPopup(DamagePopup popupPrefab, string variation)
        {
            // IsEnemy is read on each launch, so changing it affects only later popups.
            var popup = Instantiate(popupPrefab, this.transform);
            popup.SetupEnemy(this.isEnemy);
            popup.Popup(variation);
        }

        private void Awake()
        {
            // Awake resets the flag, so a value assigned before this object awakes is lost.
            IsEnemy = false;
        }
    }
}
