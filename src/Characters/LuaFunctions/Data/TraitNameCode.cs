/*
 * Serializable pair that maps a trait identifier to the localization key of its display name;
 * lists of these are indexed by TraitNamesSet.
 */
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.LuaFunctions.Data
{
    [Serializable]
    public class TraitNameCode
    {
        [SerializeField] [Tooltip("Trait identifier")]
        private string traitId;

        [SerializeField]
        private string nameLocalizationKey;

        public string TraitId => traitId;
        public string NameLocalizationKey => nameLocalizationKey;
    }
}
