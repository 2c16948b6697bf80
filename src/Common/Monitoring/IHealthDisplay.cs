namespace Vellezo.Rlcs.Common.Monitoring
{
    /// <summary>
    /// Models an object that displays the health of another one.
    /// 
    /// PATTERNS: ADAPTER
    /// </summary>
    public interface IHealthDisplay
    {
        /// <summary>
        /// The display gets both the current and the maximum value, so it can show a proportion: 30
        /// of 40 is 75%.
        /// </summary>
        void UpdateHealth(int value, int maxValue);
    }
}
