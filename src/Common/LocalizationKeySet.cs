/*
 * Asset, creatable from the Rlcs menu, that stores localization keys edited in the inspector and
 * exposes them only as an enumerable.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Rlcs.Common
{
    [CreateAssetMenu(fileName = "LocKeySet", menuName = "Rlcs/LocalizationKeySet")]
    public class LocalizationKeySet : ScriptableObject
    {
        [SerializeField]
        private string[] locKeys = default;

        public IEnumerable<string> LocKeys
        {
            get => locKeys;
        }


        #region Enforce Values
        private void OnValidate()
        {
        }

        #endregion
    }
}
