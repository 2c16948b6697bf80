namespace Vellezo.Rlcs.MainMenu
{
    /// <summary>
    /// 
    /// PATTERNS: ADAPTER
    /// </summary>
    internal interface IQuitManager
    {
        /// <summary>
        /// This interface is internal, so only code in this assembly can implement or call it.
        /// </summary>
        void Quit();
    }
}
