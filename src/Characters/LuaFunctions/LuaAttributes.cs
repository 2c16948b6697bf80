/*
 * Lets dialogue Lua read player attributes: Attr(code) hands the code to the configured
 * AttributeStringRetriever and returns the inherited player's value.
 */
using PixelCrushers.DialogueSystem;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.LuaFunctions
{
    public class LuaAttributes : LuaPlayerFunctions
    {
        [SerializeField]
        AttributeStringRetriever attrNameRetriever = default;

        void OnEnable()
        {
            Lua.RegisterFunction("Attr", this, SymbolExtensions.GetMethodInfo(() => GetPlayerAttrValue(string.Empty)));
        }

        void OnDisable()
        {
            Lua.UnregisterFunction("Attr");
        }

        /// <summary>
        /// The int from the retriever widens to double exactly; an unknown code passes the
        /// retriever's exception up to the Lua caller.
        /// </summary>
        double GetPlayerAttrValue(string attributeName)
        {
            Debug.Log("Retrieving " + attributeName);
            return attrNameRetriever.GetAttributeValue(attributeName, player);
        }

        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
