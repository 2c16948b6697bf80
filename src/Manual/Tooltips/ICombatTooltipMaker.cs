/*
 * Composes a tooltip's title and its body text as separate strings.
 */
namespace Vellezo.Rlcs.Manual.Tooltips
{
    /// <summary>
    /// 
    /// PATTERNS: ADAPTER
    /// </summary>
    public interface ICombatTooltipMaker
    {
        string ComposeTitle();
        string ComposeText();
    }
}
