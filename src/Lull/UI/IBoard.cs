namespace Vellezo.Rlcs.Lull.UI
{
    /// <summary>
    /// Represents a board on which information is displayed in prose (or other type of) format.
    /// </summary>
    public interface IBoard
    {
        /// <summary>
        /// IHelpPage has the same Open and Close pair, but the two types are unrelated.
        /// </summary>
        void Open();
        void Close();
    }
}
