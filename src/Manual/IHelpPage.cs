namespace Vellezo.Rlcs.Manual
{
    /// <summary>
    /// 
    /// PATTERNS: STRATEGY
    /// </summary>
    public interface IHelpPage
    {
        void Open();
        void Close();
    }
}
