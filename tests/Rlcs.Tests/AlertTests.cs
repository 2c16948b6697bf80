using UnityEngine;
using UnityEngine.UI;
using Vellezo.Rlcs.Management.Alerts;
using Xunit;

namespace Rlcs.Tests
{
    /// <summary>
    /// O3: AlertDispatcher.Dispatch -> AlertConsumer -> PanelAlertConsumer, continue action.
    /// </summary>
    public class AlertTests : GameTest
    {
        private const string AlertScene = @"{ ""name"": ""Alerts"", ""components"": [
            { ""type"": ""Vellezo.Rlcs.Alerts.AlertConsumer"", ""fields"": { ""alertPanel"": ""Alerts"" } },
            { ""type"": ""Vellezo.Rlcs.Alerts.UI.PanelAlertConsumer"",
              ""fields"": { ""alertGO"": ""Panel"", ""txtAlert"": ""Message"", ""btnContinue"": ""Continue"" } } ],
          ""children"": [ { ""name"": ""Panel"", ""active"": false,
            ""components"": [ { ""type"": ""Vellezo.Rlcs.Common.GOActivator"" } ],
            ""children"": [
              { ""name"": ""Message"", ""components"": [ { ""type"": ""UnityEngine.UI.Text"" } ] },
              { ""name"": ""Continue"", ""components"": [ { ""type"": ""UnityEngine.UI.Button"" } ] } ] } ] }";

        [Fact]
        public void AlertsQueueAndRunTheirActionOnContinue()
        {
            GameObject alerts = Host.CreateObject(AlertScene);
            GameObject panel = alerts.transform.GetChild(0).gameObject;
            Text message = Find<Text>(alerts, "Message");
            Button btnContinue = Find<Button>(alerts, "Continue");
            int continued = 0;

            AlertDispatcher.Dispatch("First", () => continued++);
            AlertDispatcher.Dispatch("Second");

            Assert.True(panel.activeSelf);
            Assert.Equal("First", message.text);
            btnContinue.onClick.Invoke();
            Assert.Equal(1, continued);
            Assert.Equal("Second", message.text);
            btnContinue.onClick.Invoke();
            Assert.False(panel.activeSelf);
            Assert.Equal(1, continued);
        }

        [Fact]
        public void ForcedDisplayTimeKeepsContinueDisabled()
        {
            GameObject alerts = Host.CreateObject(AlertScene);
            Button btnContinue = Find<Button>(alerts, "Continue");

            AlertDispatcher.Dispatch("Read me", null, 1f);

            Assert.False(btnContinue.interactable);
            Host.Run(15);
            Assert.False(btnContinue.interactable);
            Assert.True(Host.RunUntil(() => btnContinue.interactable, 30));
            Assert.Empty(Host.Errors);
        }
    }
}
