/*
 * Adjusts a feature value by a quality level, with overloads for int and float values.
 */
namespace Vellezo.Rlcs.Equipment.Quality
{
    /// <summary>
    /// 
    /// PATTERNS: ADAPTER
    /// </summary>
    public interface IQualityApplier
    {
        int ApplyQuality(int featureValue, int qualityLevel);
        float ApplyQuality(float featureValue, int qualityLevel);
    }
}
