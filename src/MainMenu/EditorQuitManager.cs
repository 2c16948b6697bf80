namespace Vellezo.Rlcs.MainMenu
{
    /// <summary>
    /// Used to do nothing when the game is being played in the editor.
    /// </summary>
    class EditorQuitManager : IQuitManager
    {
        /// <summary>
        /// Empty body: a quit request made in the editor does nothing.
        /// </summary>
        public void Quit()
        {
        }
    }
}
