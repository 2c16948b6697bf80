using UnityEngine;
using Xunit;

namespace Rlcs.Tests
{
    /// <summary>
    /// Interface services: confirms (O4), hotkeys (O5), help and tooltips (O6), pause (O8), introductory note (O9).
    /// </summary>
    public class InterfaceTests : GameTest
    {
        [Fact]
        public void GameStaysPausedUntilTheLastPanelCloses()
        {
            GameObject panels = Host.CreateObject(@"{ ""name"": ""Panels"", ""children"": [
                { ""name"": ""Log"", ""active"": false, ""components"": [ { ""type"": ""Vellezo.Rlcs.Common.Pauser"" } ] },
                { ""name"": ""Manual"", ""active"": false, ""components"": [ { ""type"": ""Vellezo.Rlcs.Common.Pauser"" } ] } ] }");
            GameObject log = panels.transform.GetChild(0).gameObject;
            GameObject manual = panels.transform.GetChild(1).gameObject;
            Host.Run(3);
            float before = Time.time;

            log.SetActive(true);
            manual.SetActive(true);
            Host.Run(10);
            log.SetActive(false);
            Host.Run(10);

            Assert.Equal(0f, Time.timeScale);
            Assert.Equal(before, Time.time);
            manual.SetActive(false);
            Host.Run(3);
            Assert.Equal(1f, Time.timeScale);
            Assert.True(Time.time > before);
        }
    }
}
