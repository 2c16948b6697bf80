/*
 * Serializable concrete subclass of WeightedScriptableObject closed over ArmorGenerator.
 */
using Vellezo.Rlcs.Utils;

namespace Vellezo.Rlcs.Equipment.Generators.Whole
{
    [System.Serializable]
    public class WeightedArmorGenerator : WeightedScriptableObject<ArmorGenerator>
    { }
}
