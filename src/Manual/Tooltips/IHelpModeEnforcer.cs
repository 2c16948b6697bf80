/*
 * Starts help mode with LaunchHelp and ends it with ShudDownHelp.
 */
namespace Vellezo.Rlcs.Manual.Tooltips
{
    public interface IHelpModeEnforcer
    {
        void LaunchHelp();
        void ShudDownHelp();
    }
}
