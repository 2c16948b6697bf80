/*
 * Turns off a button's interactability when a turn runner's time runs out; nothing here turns it
 * back on.
 */
using System;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Lull.Turns
{
    /// <summary>
    /// Disables a turn-spending button once the turn runner has no time left.
    /// </summary>
    public class TurnButtonMonitor
    {
        private readonly TurnRunner turnRunner;
        private readonly Button button;

        public TurnButtonMonitor(TurnRunner turnRunner, Button button)
        {
            this.turnRunner = turnRunner;
            this.button = button;
        }

        public void StartMonitoring()
        {
            turnRunner.TimeIsOver += TurnRunner_TimeIsOver;
            // This check covers a runner whose time was already over when monitoring began.
            if (turnRunner.IsTimeOver)
            {
                button.interactable = false;
            }
        }

        private void TurnRunner_TimeIsOver(object sender, EventArgs e)
        {
            button.interactable = false;
        }
    }
}
