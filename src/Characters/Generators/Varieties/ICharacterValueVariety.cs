/*
 * Declares one integer roll; no random source is passed in, so implementers hold their own.
 */
namespace Vellezo.Rlcs.Characters.Generators.Varieties
{
    public interface ICharacterValueVariety
    {
        int RollValue();
    }
}
