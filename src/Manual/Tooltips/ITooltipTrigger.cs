/*
 * Raises events when a tooltip is triggered and when it expires.
 */
using System;

namespace Vellezo.Rlcs.Manual.Tooltips
{
    /// <summary>
    /// 
    /// PATTERNS: OBSERVER
    /// </summary>
    public interface ITooltipTrigger
    {
        event EventHandler TooltipTriggered;
        event EventHandler TooltipExpired;
    }
}
