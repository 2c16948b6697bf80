/*
 * Depicts one fighter on screen. LoadCharacter sets the avatar and equipment and subscribes to the
 * fighter's animation, missed action, multi action and shield events. UnloadCharacter must later
 * run on the same instance to remove those subscriptions. Animation start and finish events toggle
 * the attack or defense highlighter. Missed and multi actions show a highlighter and the speed
 * panel, which coroutines hide after a delay scaled by the current combat speed. A knockout swaps
 * in the KO sprite.
 */
using System;
using System.Collections;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.CustomEvents;
using Vellezo.Rlcs.Combat.UI.Texts;
using Vellezo.Rlcs.Common.UI;
using Vellezo.Rlcs.Inventory.Slots.Events;
using Vellezo.Rlcs.Options;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.Depictions {
    /// <summary>
    /// Depicts graphically character combat status: displaying avatar when able, displaying equipment and depicting combat
    /// successes and errors.
    /// </summary>
    public class FighterPicture : MonoBehaviour {
        [SerializeField]
        private Image avatar;
        [SerializeField, Tooltip("Sprite to use on ko")]
        private Sprite koSprite;

        [Space(10f)]
        [SerializeField]
        private EquipmentPicture equipmentPicture;

        [Space(10f)]
        [SerializeField]
        private FighterHighlighter attackHighlighter;
        [SerializeField]
        private FighterHighlighter defenseHighlighter;
        [SerializeField]
        private FighterHighlighter missedActionHighlighter;
        [SerializeField]
        private FighterHighlighter multiActionHighlighter;
        [SerializeField, Tooltip("Panel containing the missed and multi action highlighters")]
        private PlainFader speedFeedback;
        [SerializeField, Tooltip("Missed and multi action highlighter automatic turnoff time")]
        private float autoTurnOffActionHighlighter;
        [SerializeField]
        private KoHighlighter koHighlighter;

        [SerializeField]
        private RectTransform imagePanel;

        [Space(10f)]
        [SerializeField]
        private ClickForDetailsTipController clickForDetailsTipController;

        [Space(10f)]
        [SerializeField]
        private PrefCombatOptionsWrapper combatOptions;

        /// <summary>
        /// Set only by LoadCharacter and read by UnloadCharacter, so unloading before any load
        /// throws a null reference.
        /// </summary>
        private ICharacter depictedCharacter;

        /// <summary>
        /// Load a character to display its combat status
        /// </summary>
        /// <param name="character">The Character to load</param>
        public void LoadCharacter(ICharacter character) {
            depictedCharacter = character;
            
            avatar.sprite = depictedCharacter.Avatar;
            equipmentPicture.LoadEq(character.Inventory);

            // Combat options are handed to the depiction before subscribing, so it is configured
            // before any animation event reaches this picture.
            depictedCharacter.Fighter.Depiction.SetCombatOptions(combatOptions);
            // Loading twice without unloading adds the handlers again and each event would then
            // fire them twice.
            depictedCharacter.Fighter.Depiction.AnimationStarted += Depiction_AnimationStarted;
            depictedCharacter.Fighter.Depiction.AnimationFinished += Depiction_AnimationFinished;

            depictedCharacter.Fighter.MissedAction += Fighter_MissedAction;
            depictedCharacter.Fighter.MultiAction += Fighter_MultiAction;

            depictedCharacter.Inventory.Shield.ShieldChanged += Shield_ShieldChanged;
        }

        /// <summary>
        /// Unload the Character, removing the avatar image and disabling event handling for the depicted character
        /// </summary>
        public void UnloadCharacter(bool isDefeated) {
            // A defeat shows the KO sprite and triggers the KO animation; a plain unload just
            // clears the avatar.
            if (isDefeated) {
                avatar.sprite = koSprite;
                koHighlighter.HighlightKo();
            } else {
                avatar.sprite = null;
            }
            
            // Unsubscribes from the character stored at load; loading a different character in
            // between would leave the first one's handlers attached.
            depictedCharacter.Fighter.Depiction.AnimationStarted -= Depiction_AnimationStarted;
            depictedCharacter.Fighter.Depiction.AnimationFinished -= Depiction_AnimationFinished;

            depictedCharacter.Fighter.MissedAction -= Fighter_MissedAction;
            depictedCharacter.Fighter.MultiAction -= Fighter_MultiAction;

            depictedCharacter.Inventory.Shield.ShieldChanged -= Shield_ShieldChanged;

            // Only attack and defense highlighters are reset here; the missed and multi action
            // ones are left to their timed coroutines.
            TurnOffHighlighter(attackHighlighter);
            TurnOffHighlighter(defenseHighlighter);
        }

        /// <summary>
        /// Make the FighterPicture last sibling, thus displaying it above all others
        /// </summary>
        public void MoveImagesToLast() => 
            imagePanel.SetAsLastSibling();

        /// <summary>
        /// Flips avatar components of the fighter picture, meant for the opponent fighter
        /// </summary>
        public void FlipImage() => 
            avatar.rectTransform.rotation = Quaternion.Euler(0f, 180f, 0f);     

        /// <summary>
        /// Checked on every enable, so the tip may show again each time the picture reappears.
        /// </summary>
        private void OnEnable() {
            //check the game options and activate tooltip
            if (combatOptions.IsClickForDetailTipEnabled() && !combatOptions.IsTutorialEnabled()) {
                clickForDetailsTipController.Show();
            }
        }

        private void OnDisable() {
            // Stops any pending timed turn-off and fade coroutines started by this component.
            StopAllCoroutines();
        }

        //--------------------------
        //EVENT MANAGEMENT

        /// <summary>
        /// Display highlighter when action is selected
        /// </summary>
        private void Depiction_AnimationStarted(object sender, CombatDepictionEventArgs e) {
            // An active action means the fighter attacks, so the attack highlighter lights up;
            // otherwise it is defending.
            if (e.IsActiveAction) {
                TurnOnHighlighter(attackHighlighter);
            } else {
                TurnOnHighlighter(defenseHighlighter);            
            }
        }

        /// <summary>
        /// Hide highlighter when fighter is ready for next action
        /// </summary>
        private void Depiction_AnimationFinished(object sender, CombatDepictionEventArgs e) {
            if (e.IsActiveAction) {
                TurnOffHighlighter(attackHighlighter);
            } else {
                TurnOffHighlighter(defenseHighlighter);
            }
        }

        private void Shield_ShieldChanged(object sender, ShieldSlotEventArgs e) => 
            equipmentPicture.ShieldChanged(e.HeldShield);

        /// <summary>
        /// Display indicator when a fighter has multiple actions.
        /// </summary>
        private void Fighter_MultiAction(object sender, EventArgs e) {
            // The panel fade and the highlighter turn-off wait the same scaled time, so both
            // indicators clear together.
            StartCoroutine(SpeedFeedbackTurnOn());
            TurnOnHighlighter(multiActionHighlighter);
            StartCoroutine(TimedHighlighterTurnOff(multiActionHighlighter));
        }

        /// <summary>
        /// Display indicator when a fighter misses an action order
        /// </summary>
        private void Fighter_MissedAction(object sender, EventArgs e) {
            StartCoroutine(SpeedFeedbackTurnOn());
            TurnOnHighlighter(missedActionHighlighter);
            StartCoroutine(TimedHighlighterTurnOff(missedActionHighlighter));
        }

        private void TurnOnHighlighter(FighterHighlighter highlighter) => 
            highlighter.TurnOn();

        private void TurnOffHighlighter(FighterHighlighter highlighter) => 
            highlighter.TurnOff();

        private void SpeedFeedbackTurnOff() =>
            StartCoroutine(speedFeedback.Fade(0f));
        private IEnumerator SpeedFeedbackTurnOn() {
            // The fade-in runs as its own coroutine, so the wait below starts at once and overlaps
            // it.
            StartCoroutine(speedFeedback.Fade(1f));
            // The delay shrinks as combat speeds up. Example: 2 seconds at speed 2 waits 1 second.
            yield return new WaitForSeconds(autoTurnOffActionHighlighter / combatOptions.CurrentCombatSpeed);
            SpeedFeedbackTurnOff();
        }
        private IEnumerator TimedHighlighterTurnOff(FighterHighlighter highlighter) {
            yield return new WaitForSeconds(autoTurnOffActionHighlighter / combatOptions.CurrentCombatSpeed);
            TurnOffHighlighter(highlighter);
        }

        private void OnValidate() {
        }
    }
}
