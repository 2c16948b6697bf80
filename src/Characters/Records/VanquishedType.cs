/*
 * Distinguishes how a defeat is recorded, matching the normal, shared and wounded processing
 * variants.
 */
namespace Vellezo.Rlcs.Characters.Records
{
    public enum VanquishedType
    {
        Normal,
        Shared,
        Wounded
    }
}
