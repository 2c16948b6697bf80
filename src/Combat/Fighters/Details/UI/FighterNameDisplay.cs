/*
 * Writes the character's name, localized with the current translator, into a UI text as one
 * implementation of the fighter title display.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Interface.Localization;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.Fighters.Details.UI
{
    /// <summary>
    /// ~ A concrete title showing a fighter's current name
    /// </summary>
    public class FighterNameDisplay : MonoBehaviour, IFighterTitleDisplay
    {
        [SerializeField] private Text txtName;

        public void SetFighterTitle(ICharacter character)
        {
            txtName.text = character.GetLocalizedCharName(TranslationLocator.Translator);
        }

        private void OnValidate()
        {
            
        }
    }
}
