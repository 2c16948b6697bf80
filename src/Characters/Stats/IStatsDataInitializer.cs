/*
 * Supplies initial mood and virtue values.
 */
namespace Vellezo.Rlcs.Characters.Stats
{
    public interface IStatsDataInitializer
    {
        int Mood { get; }
        int Virtue { get; }
    }
}
