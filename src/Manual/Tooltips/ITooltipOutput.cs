/*
 * Publishes a tooltip message to an output, or clears that output.
 */
namespace Vellezo.Rlcs.Manual.Tooltips
{
    /// <summary>
    /// 
    /// PATTERNS: STRATEGY
    /// </summary>
    public interface ITooltipOutput
    {
        void PublishTooltip(string tooltipMessage);
        void Clear();
    }
}
