/*
 * Maps a short attribute code from a dialogue Lua check to the matching value on a character's
 * attribute set. As a ScriptableObject asset, one instance can be shared by components such as
 * LuaAttributes, which call GetAttributeValue with the player.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Characters.LuaFunctions
{
    [CreateAssetMenu(fileName = "AttributeNameRetriever", menuName = "Rlcs/Single/Character/Retrievers/AttributeByName")]
    public class AttributeStringRetriever : ScriptableObject
    {
        /// <summary>
        /// Codes are compared after upper-casing the input, so these constants must stay upper-case
        /// or they can never match.
        /// </summary>
        public const string STRENGTH = "STR";
        public const string ENDURANCE = "EDR";
        public const string CONSTITUTION = "CON";
        public const string QUICKNESS = "QCK";
        public const string COORDINATION = "CRD";
        public const string CHARISMA = "CHA";

        public const string AWARENESS = "AWA";
        public const string INTELLECT = "INT";


        public int GetAttributeValue(string attrShortName, ICharacter character)
        {
            // Upper-casing makes the lookup case-insensitive, e.g. "str" and "Str" both reach
            // STRENGTH; a null code throws NullReferenceException here.
            switch (attrShortName.ToUpper())
            {
                case STRENGTH:
                    return character.Attributes.Strength;
                case ENDURANCE:
                    return character.Attributes.Endurance;
                case CONSTITUTION:
                    return character.Attributes.Constitution;
                case QUICKNESS:
                    return character.Attributes.Quickness;
                case COORDINATION:
                    return character.Attributes.Coordination;
                case CHARISMA:
                    return character.Attributes.Charisma;
                case AWARENESS:
                    return character.Attributes.Awareness;
                case INTELLECT:
                    return character.Attributes.Intellect;

                default:
                    // An unknown code throws rather than returning a default, so a misspelled code
                    // in a dialogue condition stops the check instead of reading as zero.
                    throw new System.ArgumentOutOfRangeException($"Unrecognized Attribute \"{attrShortName}\" in LUA check.");
            }
        }
    }
}
