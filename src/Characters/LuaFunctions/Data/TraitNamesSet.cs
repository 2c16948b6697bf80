/*
 * Asset that holds a serialized list of trait id and name key pairs and, each time it is enabled,
 * copies them into a dictionary so later key lookups by trait id are fast.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.LuaFunctions.Data
{
    public class TraitNamesSet : ScriptableObject
    {
        [SerializeField] [Tooltip("Full set of trait name localization keys and identifiers")]
        private List<TraitNameCode> traitNames;

        /// <summary>
        /// Kept out of serialization, so the dictionary is never saved with the asset and is
        /// rebuilt from the list in OnEnable.
        /// </summary>
        [NonSerialized] private Dictionary<string, string> fastSearchTraitNames;

        void OnEnable()
        {
            fastSearchTraitNames = new Dictionary<string, string>();

            foreach (var traitNameCode in traitNames)
            {
                // When an id appears more than once, the first entry is kept and later duplicates
                // are silently skipped.
                if (!fastSearchTraitNames.ContainsKey(traitNameCode.TraitId))
                {
                    fastSearchTraitNames.Add(traitNameCode.TraitId, traitNameCode.NameLocalizationKey);
                }
            }
        }

        public string GetTraitLocalizationKey(string traitId)
        {
            // An id that is not in the set throws KeyNotFoundException instead of returning null.
            return fastSearchTraitNames[traitId];
        }
    }
}
