/*
 * Serializable pair, filled through Unity serialization, that links a string id used on the Lua
 * side to one specific armor piece's data.
 */
using Vellezo.Rlcs.Equipment.Armors;
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.LuaFunctions.Data
{
    [Serializable]
    public class LuaObtainedArmorPiece
    {
        [SerializeField] [Tooltip("This specific armor piece id in Lua. If this value is changed, it's occurrences in the Dialogue must be changed, too.")]
        private string luaId;

        [SerializeField] [Tooltip("This specific armor piece data")]
        private ArmorSpecificData specificArmorPiece;

        /// <summary>
        /// There are only getters, so both values come solely from the serialized asset and cannot
        /// be changed at runtime through this class.
        /// </summary>
        public string LuaId => luaId;
        public ArmorSpecificData SpecificArmorPiece => specificArmorPiece;
    }
}
