/*
 * Tracks, per option name, whether a confirmation prompt is suppressed, and checks for a null
 * option name.
 */
namespace Vellezo.Rlcs.Common.Confirms
{
    public interface IConfirmOptionWrapper
    {
        void EnableConfirm(string stopOptionName);
        void StopConfirm(string stopOptionName);
        bool IsConfirmStopped(string stopOptionName);
        bool IsNullOptionName(string stopOptionName);
    }
}
