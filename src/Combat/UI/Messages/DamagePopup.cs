/*
 * Animates one damage number: Popup writes the text and fires the Popup trigger, and SetupEnemy
 * sets the Enemy animator bool beforehand.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.UI.Messages
{
    /// <summary>
    /// Awake fetches both components from this object, so they must sit beside this script.
    /// </summary>
    [RequireComponent(typeof(Animator))]
    [RequireComponent(typeof(Text))]
    public class DamagePopup : MonoBehaviour
    {
        private int launchHash = Animator.StringToHash("Popup");
        private int enemyHash = Animator.StringToHash("Enemy");


        private Animator animator;
        private Text variationText;


        public void SetupEnemy(bool isEnemy)
        {
            this.SetEnemyFlag(isEnemy);
        }

        public void Popup(string variation)
        {
            this.variationText.text = variation;
            this.animator.SetTrigger(this.launchHash);
        }

        private void Awake()
        {
            this.animator = GetComponent<Animator>();
            this.variationText = GetComponent<Text>();

            // Every PopupDestroyer on the animator's states gets this object, so exiting any of
            // those states destroys the popup.
            var destroyers = this.animator.GetBehaviours<PopupDestroyer>();
            foreach (var destroyer in destroyers)
            {
                destroyer.Container = this.gameObject;
            }
        }

        private void OnDisable()
        {
            // Disabling the popup also destroys it.
            Destroy(this.gameObject);
        }


        private void SetEnemyFlag(bool value)
        {
            this.animator.SetBool(this.enemyHash, value);
        }
    }
}
