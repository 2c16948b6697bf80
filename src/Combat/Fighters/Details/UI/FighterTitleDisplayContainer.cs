/*
 * Forwards SetFighterTitle to the IFighterTitleDisplay on the same GameObject, cached in Awake, so
 * callers need not know which display implementation is attached.
 */
using Vellezo.Rlcs.Characters;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Fighters.Details.UI
{
    [RequireComponent(typeof(IFighterTitleDisplay))]
    public class FighterTitleDisplayContainer : MonoBehaviour
    {
        private IFighterTitleDisplay fighterTitleDisplay;

        public void SetFighterTitle(ICharacter character)
        {
            fighterTitleDisplay.SetFighterTitle(character);
        }

        #region Private Methods

        private void Awake()
        {
            fighterTitleDisplay = GetComponent<IFighterTitleDisplay>();
        }

        #endregion Private Methods
    }
}
