/*
 * Wraps random rolls: a chance p, one in n, and integer or float intervals.
 */
namespace Vellezo.Rlcs.Rng
{
    /// <summary>
    /// 
    /// PATTERNS: ADAPTER
    /// </summary>
    public interface IRandom
    {
        bool Roll(float p);
        bool RollOneToN(int n);
        int RollInterval(int min, int max);
        float RollInterval(float min, float max);
    }
}
