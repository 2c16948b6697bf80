/*
 * Turns keys into text in the current language and switches language by code. It fills named
 * parameters in text with string or integer values, returning the new text.
 */
namespace Vellezo.Rlcs.Interface.Localization
{
    /// <summary>
    /// 
    /// PATTERNS: ADAPTER
    /// </summary>
    public interface ILocalizer
    {
        string GetCurrentLanguage();
        string LocalizeKey(string key);
        void SetLanguage(string langCode);
        string SetParam(string text, string paramName, string value);
        string SetParam(string text, string paramName, int value);
    }
}
