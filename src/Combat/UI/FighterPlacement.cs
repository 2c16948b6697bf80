/*
 * Owns one fighter UI slot. Place creates the fighter UI from the prefab, lets the attached
 * container style it, and keeps it inactive until a character arrives. LoadCharacter registers the
 * character with the shared position tracker under this slot's number. It then either fades in a
 * new entry or, if the UI is already showing, fades out, swaps the character and fades back in.
 * Either way, CharacterLoaded is raised at the end, and the slot counts as busy while loading.
 */
using System;
using System.Collections;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.UI.Buttons;
using Vellezo.Rlcs.Common.UI;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.UI
{
    [RequireComponent(typeof(IFighterContainer))]
    public class FighterPlacement : MonoBehaviour, IFinishCombatListener
    {
        public event EventHandler CharacterLoaded;

        /// <summary>
        /// Busy while a load is in progress, so consecutive LoadCharacter calls in one frame pick
        /// different placements before any fade finishes.
        /// </summary>
        public bool IsFree => !isLoadingCharacter && fighterUI.IsFree;

        [SerializeField]
        [Tooltip("Fader to animate a new fighter entry in combat")]
        private PlainFader fader;
        [SerializeField]
        [Tooltip("The component responsible for launching the fighter details")]
        private FighterDetailsLauncherButton detailsLauncher;
        [SerializeField]
        [Tooltip("This number indicates the order in which to show the fighter occupying this placement in a list, so that it can be easily recognized")]
        private int positionNumber;

        [SerializeField]
        [Space(10)]
        [Tooltip("Pause before a new character enters combat")]
        private float pauseBeforeEnter;
        [SerializeField]
        [Tooltip("Pause after a new character enters combat")]
        private float pauseAfterEnter;

        private FighterUI fighterUI;
        private IFighterContainer fighterContainer;
        private FighterUIPositionTracker positionTracker;
        private bool isLoadingCharacter;
        
        public HighGroundHighlighter GetStanceHighlighter()
        {
            // Null while the slot is free or still loading.
            return IsFree ? null : fighterUI?.StanceHighlighter;
        }

        /// <summary>
        /// Uses the container fetched in Awake. The new UI is moved to the first sibling position
        /// so the placement's other children draw over it, and it stays inactive until the first
        /// LoadCharacter.
        /// </summary>
        public void Place(FighterUI fighterUIPrefab, FighterUIPositionTracker positionTracker)
        {
            this.positionTracker = positionTracker;

            fighterUI = Instantiate(fighterUIPrefab, transform);
            fighterUI.gameObject.transform.SetAsFirstSibling();
            fighterContainer.SetUp(fighterUI);
            fighterUI.gameObject.SetActive(false);
            
            detailsLauncher.InitFighterUI(fighterUI, positionTracker);
        }

        public void LoadCharacter(ICharacter character)
        {
            isLoadingCharacter = true;
            positionTracker.AddFighterCharacter(character, positionNumber);
            
            // An active fighter UI means a character is already shown and gets replaced; an
            // inactive one means a fresh entry.
            if (fighterUI.gameObject.activeInHierarchy)
            {
                StartCoroutine(SubstituteCharacter(character));
            }
            else
            {
                StartCoroutine(EnterCharacter(character));
            }
        }
        
        public void HighlightIfWounded()
        {
            if (!IsFree)
            {
                fighterUI.HighlightIfWounded();
            }
        }

        public void OnCombatFinished()
        {
            // Loads stopped here never raise CharacterLoaded, and the fader is left fully visible.
            StopAllCoroutines();
            isLoadingCharacter = false;
            
            fader.InstantFullyVisible();
            fighterUI.OnCombatFinished();
        }

        private void Awake()
        {
            isLoadingCharacter = false;
            fighterContainer = GetComponent<IFighterContainer>();
        }

        /// <summary>
        /// The new character is loaded while the UI is fully transparent, so the swap is not seen.
        /// </summary>
        private IEnumerator SubstituteCharacter(ICharacter character)
        {
            yield return StartCoroutine(fader.Fade(0f));
            fighterUI.LoadCharacter(character);
            yield return StartCoroutine(fader.Fade(1f));

            OnCharacterLoadFinished();
        }
        
        private IEnumerator EnterCharacter(ICharacter character)
        {
            // Alpha is zeroed before anything is activated, so the new fighter never appears at
            // full opacity; the two pauses frame the fade-in.
            fader.InstantHide();

            fighterUI.LoadCharacter(character);
            gameObject.SetActive(true);
            fighterUI.gameObject.SetActive(true);
            
            yield return new WaitForSeconds(pauseBeforeEnter);
            yield return StartCoroutine(fader.Fade(1f));
            yield return new WaitForSeconds(pauseAfterEnter);

            OnCharacterLoadFinished();
        }
        
        private void OnCharacterLoadFinished()
        {
            // The event fires while the slot still counts as loading, so handlers see IsFree as
            // false.
            CharacterLoaded?.Invoke(this, null);
            isLoadingCharacter = false;
        }

        private void OnValidate()
        {
        }
    }
}
