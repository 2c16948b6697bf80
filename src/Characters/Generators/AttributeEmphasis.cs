/*
 * Internal enumeration of three attribute emphases: balanced, physical and mental.
 */
namespace Vellezo.Rlcs.Characters.Generators
{
    enum AttributeEmphasis
    {
        Balanced,
        Physical,
        Mental
    }
}
