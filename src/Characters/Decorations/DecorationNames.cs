/*
 * Decoration identifier strings; each nameof entry equals its own constant name.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Decorations {
    public static class DecorationNames {
        public const string CUP = nameof(CUP);
        public const string ARMILLA_BRZ = nameof(ARMILLA_BRZ);
        public const string ARMILLA_SLV = nameof(ARMILLA_SLV);
        public const string ARMILLA_GLD = nameof(ARMILLA_GLD);
        /// <summary>
        /// The crown values are shortened forms rather than the constant names.
        /// </summary>
        public const string CROWN_CIVIC = "CROWN_CIV";
        public const string CROWN_MURAL = "CROWN_MUR";
        public const string CROWN_GRASS = "CROWN_GRA";
    }
}
