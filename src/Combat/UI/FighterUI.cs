/*
 * Binds one combat character to a fighter panel. LoadCharacter pushes the character into the stats
 * adapter, picture, effects display and attitude slider, sets the localized name and subscribes to
 * its KO, health and stance events. UnloadCharacter reverses those steps and then raises Unloaded.
 * Health and stance changes become damage popups, and a KO unloads the panel with the picture told
 * the fighter was defeated. The layout methods mirror the name, image and effects for a panel on
 * the enemy side, and finishing combat unloads the panel and hides its GameObject.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.CustomEvents;
using Vellezo.Rlcs.Combat.Depictions;
using Vellezo.Rlcs.Combat.UI.Effects;
using Vellezo.Rlcs.Combat.UI.Messages;
using Vellezo.Rlcs.Combat.UI.Sliders;
using Vellezo.Rlcs.Combat.UI.Stats;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Management.Alerts;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;

namespace Vellezo.Rlcs.Combat.UI
{
    [RequireComponent(typeof(FighterPicture))]
    [RequireComponent(typeof(IFighterStatsAdapter))]
    public class FighterUI : MonoBehaviour, IFinishCombatListener
    {
        [Space(10)]
        [SerializeField]
        [FormerlySerializedAs("nameText")]
        private Text txtName;
        [Space(10)]
        [SerializeField]
        private DamagePopupLauncher damagePopupLauncher;
        [Space(10)]
        [SerializeField]
        private EffectsDisplay effectsDisplay;
        [Space(10)]
        [SerializeField]
        private LayoutGroup overviewLayoutGroup;
        [Space(10)]
        [SerializeField]
        [Tooltip("Used to highlight stance when the enemy has the highground, to make the player aware of the penalty")]
        private HighGroundHighlighter stanceHighlighter;

        /// <summary>
        /// Starts as a NullAttitudeSlider from Awake so loading works without a real slider;
        /// InitAttitudeSlider swaps in a real one.
        /// </summary>
        private IAttitudeSlider attitudeSlider;
        private FighterPicture fighterPicture;
        private IFighterStatsAdapter fighterStatsAdapter;
        /// <summary>
        /// Stays null unless SetSeriouslyWoundedPopupMaker is called, in which case
        /// HighlightIfWounded shows nothing.
        /// </summary>
        private SeriouslyWoundedPopup seriouslyWoundedPopupMaker;
        private ICharacter currentCharacter;
        public event EventHandler Loaded;
        public event EventHandler Unloaded;

        /// <summary>
        /// A panel counts as free exactly while no character is loaded; UnloadCharacter clears the
        /// character before raising Unloaded.
        /// </summary>
        public bool IsFree { get { return currentCharacter == null; } }
        public ICharacter CurrentCharacter { get { return currentCharacter; } }
        public HighGroundHighlighter StanceHighlighter { get { return stanceHighlighter; } }

        public void InitAttitudeSlider(AttitudeSlider slider)
        {
            attitudeSlider = slider;
        }

        /// <summary>
        /// Relies on Awake having fetched the adapter and picture. The three handlers added here
        /// are removed only by UnloadCharacter, so each load needs a matching unload before the
        /// character is dropped.
        /// </summary>
        public void LoadCharacter(ICharacter character)
        {
            currentCharacter = character;

            fighterStatsAdapter.LoadCharacter(currentCharacter);
            fighterPicture.LoadCharacter(currentCharacter);

            effectsDisplay.LoadFighter(currentCharacter.Fighter);
            currentCharacter.Fighter.Ko += Fighter_Ko;

            attitudeSlider.LoadStats(currentCharacter.Stats);

            txtName.text = currentCharacter.GetLocalizedCharName(TranslationLocator.Translator);

            currentCharacter.Stats.HealthChanged += Stats_HealthChanged;
            currentCharacter.Stats.StanceChanged += Stats_StanceChanged;

            // Raised last, after every view and subscription is in place, with null event args.
            Loaded?.Invoke(this, null);
        }        

        /// <summary>
        /// Needs a loaded character, since it dereferences currentCharacter first. Handlers are
        /// removed before the views are cleared, and currentCharacter is nulled early so IsFree
        /// already reads true for Unloaded listeners.
        /// </summary>
        public void UnloadCharacter(bool isDefeated = false)
        {
            currentCharacter.Fighter.Ko -= Fighter_Ko;
            currentCharacter.Stats.HealthChanged -= Stats_HealthChanged;            
            currentCharacter.Stats.StanceChanged -= Stats_StanceChanged;            
            currentCharacter = null;

            fighterStatsAdapter.UnloadCharacter();
            // isDefeated is true only when unloading comes from a KO; OnCombatFinished uses the
            // default false.
            fighterPicture.UnloadCharacter(isDefeated);
            effectsDisplay.UnloadFighter();
            attitudeSlider.UnloadStats();

            Unloaded?.Invoke(this, null);
        }

        public void HighlightIfWounded()
        {
            // A free panel is skipped, and the popup only shows if a popup maker was assigned.
            if (currentCharacter != null && currentCharacter.Fighter.QualifiesWoundedCombatInterrupted())
                seriouslyWoundedPopupMaker?.Popup();
        }

        #region "Private methods"
        /// <summary>
        /// e is the health change reported by Stats and is handed to the popup launcher unchanged.
        /// </summary>
        private void Stats_HealthChanged(object sender, int e)
        {
            damagePopupLauncher.LaunchHealthPopup(e);                       
        }

        private void Stats_StanceChanged(object sender, float e)
        {
            damagePopupLauncher.LaunchStancePopup(e);
        }

        private void Awake()
        {
            // Both lookups rely on the RequireComponent attributes on this class.
            fighterStatsAdapter = GetComponent<IFighterStatsAdapter>();
            fighterPicture = GetComponent<FighterPicture>();            
            // Runs before InitAttitudeSlider would take effect; a slider set before Awake is
            // overwritten here.
            attitudeSlider = new NullAttitudeSlider();
        }

        /// <summary>
        /// Unloading inside the Ko event also removes this handler; passing true tells the picture
        /// the fighter was defeated.
        /// </summary>
        private void Fighter_Ko(object sender, FighterDefeatedEventArgs e)
        {            
            UnloadCharacter(true);            
        }        
        #endregion
        #region Position control stuff
        // Small stuff used by CombatScene to simplify spaghetti
        public void OnCombatFinished()
        {
            // Skipping a free panel avoids UnloadCharacter dereferencing a null character.
            if (!IsFree)
                UnloadCharacter();

            gameObject.SetActive(false);
        }


        public void SwitchImagesAndData()
        {
            fighterPicture.MoveImagesToLast();
        }
        
        public void FlipImage()
        {
            fighterPicture.FlipImage();
        }

        public void FlipNameHorizontalPivot()
        {
            // Mirrors the pivot's x around the centre, e.g. 0.2 becomes 0.8 and 0 becomes 1,
            // leaving y unchanged.
            txtName.rectTransform.pivot = new Vector2(1 - txtName.rectTransform.pivot.x, txtName.rectTransform.pivot.y);
        }

        public void EffectsDisplayToRightSide()
        {
            effectsDisplay.AdjustForEnemy();
        }
        #endregion

        #region IAlignChangeable
        public void AlignOverviewGroup(TextAnchor alignment)
        {            
            overviewLayoutGroup.childAlignment = alignment;
        }        
        #endregion

        #region "Popups stuff"

        public void AlignName(TextAnchor alignment)
        {
            txtName.alignment = alignment;
        }

        public void SetDamagePopupAsEnemy()
        {
            // Nothing here resets the flag, so a panel marked as enemy stays so for later
            // characters.
            damagePopupLauncher.IsEnemy = true;
        }

        public void SetSeriouslyWoundedPopupMaker(SeriouslyWoundedPopup popupMaker)
        {
            seriouslyWoundedPopupMaker = popupMaker;
        }


        #endregion

        #region Unity Stuff
        private void OnValidate()
        {           
        }

        #endregion
    }
}
