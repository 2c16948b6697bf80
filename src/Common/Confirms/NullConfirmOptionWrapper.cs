namespace Vellezo.Rlcs.Common.Confirms
{
    /// <summary>
    /// Confirm option wrapper for confirms that cannot be stopped
    /// </summary>
    public class NullConfirmOptionWrapper : IConfirmOptionWrapper
    {
        public void EnableConfirm(string stopOptionName)
        {
        }

        public void StopConfirm(string stopOptionName)
        {
        }

        public bool IsConfirmStopped(string stopOptionName)
        {
            return false;
        }

        /// <summary>
        /// Every name counts as null. The stop option therefore never applies, enabling and
        /// stopping do nothing, and the confirm always shows.
        /// </summary>
        public bool IsNullOptionName(string stopOptionName)
        {
            return true;
        }
    }
}
