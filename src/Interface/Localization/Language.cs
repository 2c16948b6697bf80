using System;
using UnityEngine;

namespace Vellezo.Rlcs.Interface.Localization {
    /// <summary>
    /// Language class stoying a language selectable by the player.
    /// </summary>
    [Serializable]
    public class Language {
        /// <summary>
        /// Code for the language.
        /// </summary>
        [SerializeField]
        private string code;

        /// <summary>
        /// Name of the language, shown on the UI.
        /// </summary>
        [SerializeField]
        private string name;

        /// <summary>
        /// Code for the language.
        /// </summary>
        public string Code => code;

        /// <summary>
        /// Name of the language, shown on the UI.
        /// </summary>
        public string Name => name;
    }
}
