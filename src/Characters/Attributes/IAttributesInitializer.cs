/*
 * Read-only starting values for the eight attributes, as taken by InitAttributes and
 * OverrideAttributes.
 */
namespace Vellezo.Rlcs.Characters.Attributes {
    public interface IAttributesInitializer {
        int Strength { get; }
        int Endurance { get; }
        int Constitution { get; }
        int Quickness { get; }
        int Coordination { get; }
        int Charisma { get; }
        int Awareness { get; }
        int Intellect { get; }
    }
}
