/*
 * Groups eight value varieties, one per attribute, so each attribute is rolled independently
 * through its own RollValue.
 */
namespace Vellezo.Rlcs.Characters.Generators.Varieties
{
    public interface IAttributesVariety
    {
        ICharacterValueVariety Awareness { get; }
        ICharacterValueVariety Charisma { get; }
        ICharacterValueVariety Constitution { get; }
        ICharacterValueVariety Coordination { get; }
        ICharacterValueVariety Endurance { get; }
        ICharacterValueVariety Intellect { get; }
        ICharacterValueVariety Quickness { get; }
        ICharacterValueVariety Strength { get; }
    }
}
