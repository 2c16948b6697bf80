/*
 * Builds an improvement message, using the localizer passed in for its text.
 */
using Vellezo.Rlcs.Interface.Localization;

namespace Vellezo.Rlcs.Lull.Exercise.MessageMakers
{
    /// <summary>
    /// 
    /// PATTERNS: STRATEGY
    /// </summary>
    public interface IImprovementMessageMaker
    {
        string MakeMessage(ILocalizer translator);
    }
}
