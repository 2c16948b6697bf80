/*
 * Fills the name and description text fields with a character's localized strings, using the
 * translator that TranslationLocator holds at the time of each call.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Interface.Localization;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.Fighters.Details.UI
{
    public class FighterTitleDisplay : MonoBehaviour, IFighterTitleDisplay
    {
        [SerializeField]
        private Text txtName;

        [SerializeField]
        private Text txtDescription;

        public void SetFighterTitle(ICharacter character)
        {
            // One localizer serves both lookups, so the name and description come from the same
            // translator.
            ILocalizer localizer = TranslationLocator.Translator;

            txtName.text = character.GetLocalizedCharName(localizer);
            txtDescription.text = character.GetLocalizedCharDescription(localizer);
        }

        #region Private Methods

        private void OnValidate()
        {
        }

        #endregion Private Methods
    }
}
