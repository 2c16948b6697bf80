/*
 * Returns a new QuitManager for MainMenu, which sees only the IQuitManager interface.
 */
namespace Vellezo.Rlcs.MainMenu
{
    internal static class QuitManagerFactory
    {
        public static IQuitManager CreateQuitManager()
        {
            return new QuitManager();
        }
    }
}
