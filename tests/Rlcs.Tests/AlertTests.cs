using UnityEngine;
using UnityEngine.UI;
using Vellezo.Rlcs.Management.Alerts;
using Xunit;

namespace Rlcs.Tests
{
    /// <summary>
    /// O3: AlertDispatcher.Dispatch -> AlertConsumer -> PanelAlertConsumer (the boot object's alert panel), continue action.
    /// </summary>
    public class AlertTests : GameTest
    {
        [Fact]
        public void AlertsQueueAndRunTheirActionOnContinueWhichAForcedDisplayTimeDelays()
        {
            StartGame();
            Button btnContinue = Find<Button>(boot, "AlertContinue");
            int continued = 0;

            AlertDispatcher.Dispatch("First", () => continued++);
            AlertDispatcher.Dispatch("Second");

            // Only the first alert shows; the second waits for its continue.
            Assert.Equal("First", Alert);
            Assert.True(Click(btnContinue));
            Assert.Equal(1, continued);
            // Continuing runs the first alert's action before the next alert shows.
            Assert.Equal("Second", Alert);
            Assert.True(Click(btnContinue));
            Assert.Null(Alert);
            // The second alert has no action, so the count stays at 1.
            Assert.Equal(1, continued);

            // An alert with a forced display time keeps its continue disabled for that time.
            AlertDispatcher.Dispatch("Read me", null, 1f);

            Assert.False(btnContinue.interactable);
            Host.Run(15);
            Assert.False(btnContinue.interactable);
            Assert.True(Host.RunUntil(() => btnContinue.interactable, 30));
            Assert.Empty(Host.Errors);
        }
    }
}
