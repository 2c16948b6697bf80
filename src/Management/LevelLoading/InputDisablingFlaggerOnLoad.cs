/*
 * Tracks whether any of the given load operators is in a level load by listening to their start
 * and finish events.
 */
using System;

namespace Vellezo.Rlcs.Management.LevelLoading
{
    /// <summary>
    /// Flags the input as disabled while a load operator is loading a level.
    /// </summary>
    public class InputDisablingFlaggerOnLoad
    {
        public bool IsInputDisabled { get; private set; }

        public InputDisablingFlaggerOnLoad(params ILoadOperator[] loadOperators)
        {
            foreach (ILoadOperator loadOperator in loadOperators)
            {
                loadOperator.StartedLoading += LoadOperator_StartedLoading;
                loadOperator.FinishedLoading += LoadOperator_FinishedLoading;
            }
        }

        private void LoadOperator_StartedLoading(object sender, EventArgs e)
        {
            IsInputDisabled = true;
        }

        /// <summary>
        /// The flag is shared, so a finish from any operator clears it, even while another operator
        /// is still loading.
        /// </summary>
        private void LoadOperator_FinishedLoading(object sender, EventArgs e)
        {
            IsInputDisabled = false;
        }
    }
}
