/*
 * Maps an attribute value to a damage multiplier.
 */
namespace Vellezo.Rlcs.Characters.Attributes {
    public interface IAttributeDamageMultiplier {
        float GetDamageMultiplier(int attributeValue);
    }
}
