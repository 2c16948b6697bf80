/*
 * Supplies a confirmation prompt's question localization key and the name of its stop-showing
 * option.
 */
namespace Vellezo.Rlcs.Common.Confirms
{
    /// <summary>
    /// 
    /// PATTERNS: ADAPTER
    /// </summary>
    public interface IConfirmData
    {
        string QuestionLocKey { get; }
        string StopShowingOptionName { get; }
    }
}
