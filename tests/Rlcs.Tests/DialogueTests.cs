using System.Collections.Generic;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Common;
using Vellezo.Rlcs.Dialogue.Database;
using Vellezo.Rlcs.Management;
using Vellezo.Rlcs.Management.Persistence.Data;
using Vellezo.Rlcs.Management.Persistence.Serializers;
using Xunit;

namespace Rlcs.Tests
{
    /// <summary>
    /// D1-D5: narrations and their end, sequencer commands, the game's Lua functions, dialogue variables in the save,
    /// story signals.
    /// </summary>
    public class DialogueTests : GameTest
    {
        // The main dialogue UI of a scene, with the parts the sequencer commands drive.
        private const string MainDialogueScene = @"{ ""name"": ""MainDialogue"", ""tag"": ""MainDialogue"", ""components"": [
            { ""type"": ""Vellezo.Rlcs.Dialogue.MainDialoguePanel"", ""fields"": { ""skipDialogueButton"": ""Skip"",
              ""successDisplayer"": ""Success"", ""failureDisplayer"": ""Failure"", ""openLogButtonShowController"": ""OpenLog"" } },
            { ""type"": ""Vellezo.Rlcs.Dialogue.DialogueJukebox"", ""fields"": { ""battleMusic"": ""Music/Battle"", ""titlesMusic"": ""Music/Titles"" } } ],
          ""children"": [
            { ""name"": ""Skip"", ""components"": [ { ""type"": ""UnityEngine.UI.Button"" },
              { ""type"": ""Vellezo.Rlcs.Dialogue.SkipDialogueButton"", ""fields"": { ""btnSkip"": ""Skip"" } } ] },
            { ""name"": ""Success"", ""components"": [
              { ""type"": ""Vellezo.Rlcs.Dialogue.OutcomeDisplayer"", ""fields"": { ""txtOutcome"": ""SuccessText"", ""showTime"": 1 } } ],
              ""children"": [ { ""name"": ""SuccessText"", ""active"": false, ""components"": [ { ""type"": ""UnityEngine.UI.Text"" } ] } ] },
            { ""name"": ""Failure"", ""components"": [
              { ""type"": ""Vellezo.Rlcs.Dialogue.OutcomeDisplayer"", ""fields"": { ""txtOutcome"": ""FailureText"", ""showTime"": 1 } } ],
              ""children"": [ { ""name"": ""FailureText"", ""active"": false, ""components"": [ { ""type"": ""UnityEngine.UI.Text"" } ] } ] },
            { ""name"": ""OpenLog"", ""components"": [ { ""type"": ""UnityEngine.CanvasGroup"" },
              { ""type"": ""Vellezo.Rlcs.Dialogue.ShowController"", ""fields"": { ""canvasGroup"": ""OpenLog"" } } ] } ] }";

        // The components that give a scene's conversations the game's Lua functions.
        private const string LuaFunctionsScene = @"{ ""name"": ""LuaFunctions"", ""components"": [
            { ""type"": ""Vellezo.Rlcs.Characters.LuaFunctions.LuaAttributes"", ""fields"": { ""attrNameRetriever"": ""Lull/AttributeRetriever"" } },
            { ""type"": ""Vellezo.Rlcs.Characters.LuaFunctions.LuaAnagraphics"" },
            { ""type"": ""Vellezo.Rlcs.Characters.LuaFunctions.LuaAttributesImprovements"",
              ""fields"": { ""learningMessages"": ""Dialogue/LearningMessages"", ""learnDifficulty"": ""Dialogue/LearnDifficulty"" } },
            { ""type"": ""Vellezo.Rlcs.Characters.LuaFunctions.LuaAfterCampaign"",
              ""fields"": { ""retirementScene"": { ""m_SceneName"": ""HallOfFame"" }, ""nextCampaignScene"": { ""m_SceneName"": ""Lull"" } } } ] }";

        // Frames until the scene is active and the fade of the scene change is over.
        private static bool Reached(GameObject boot, string scene)
        {
            CanvasGroup fader = Find<CanvasGroup>(boot, "Fader");
            return Host.RunUntil(() => SceneManager.GetActiveScene().name == scene && fader.alpha == 0f, 200);
        }

        private static void PlaySequence(string sequence)
        {
            Sequencer sequencer = DialogueManager.PlaySequence(sequence);
            Assert.True(Host.RunUntil(() => sequencer == null, 10));
        }

        [Fact]
        public void InterludeNarrationEndsInAPromotionAndThenTheNextScene()
        {
            GameObject boot = StartGame();
            PlayerCharacter player = Find<PlayerCharacter>(boot, "Player");
            GameObject alertPanel = Find<Transform>(boot, "AlertPanel").gameObject;
            Host.CreateObject(@"{ ""name"": ""Interlude"", ""components"": [
                { ""type"": ""Vellezo.Rlcs.Characters.Ranks.Promotion.PromotionRegulatorFactory"",
                  ""fields"": { ""settings"": ""Dialogue/InterludePromotion"", ""opinionRecalculators"": [] } },
                { ""type"": ""Vellezo.Rlcs.Management.PromotionInterludeEndProcessor"", ""fields"": { ""promotionRegulatorFactory"": ""Interlude"" } },
                { ""type"": ""Vellezo.Rlcs.Management.Interlude"",
                  ""fields"": { ""transitionNarration"": ""Dialogue/InterludeNarration"", ""nextScene"": { ""m_SceneName"": ""Lull"" } } } ] }");

            Host.Step();
            Assert.True(DialogueManager.isConversationActive);
            Assert.Equal("Interlude", DialogueManager.lastConversationStarted);
            Assert.Equal(0, player.Rank.CurrentRank);

            DialogueManager.StopConversation();

            Assert.Equal(1, player.Rank.CurrentRank);
            Assert.True(alertPanel.activeSelf);
            Assert.Equal("Promotion.Optio", Find<Text>(boot, "AlertText").text);
            Host.Run(30);
            Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
            Find<Button>(boot, "AlertContinue").onClick.Invoke();
            Assert.True(Reached(boot, "Lull"));
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void SequencesDriveTheDialoguePanelAndItsMusic()
        {
            GameObject boot = StartGame();
            GameObject dialogue = Host.CreateObject(MainDialogueScene);
            AudioSource music = Find<AudioSource>(boot, "Music");
            Button skip = Find<Button>(dialogue, "Skip");
            CanvasGroup openLog = Find<CanvasGroup>(dialogue, "OpenLog");
            Text success = Find<Text>(dialogue, "SuccessText");
            Text failure = Find<Text>(dialogue, "FailureText");
            DialogueManager.StartConversation("Ambush");
            Assert.False(skip.interactable);

            PlaySequence("AllowSkipping(); DisableLogButton(); CheckOutcome(success, Rank.Optio); ActionMusic()");

            Assert.True(skip.interactable);
            Assert.Equal(0f, openLog.alpha);
            Assert.False(openLog.interactable);
            Assert.True(success.gameObject.activeSelf);
            Assert.Equal("Optio", success.text);
            Assert.False(failure.gameObject.activeSelf);
            Assert.True(music.isPlaying);
            Assert.Equal("Music/Battle", music.clip.name);
            Assert.True(Host.RunUntil(() => !success.gameObject.activeSelf, 60));

            PlaySequence("CheckOutcome(failure, Check.Failed); CheckOutcome(none, Check.Ignored); TitlesMusic()");

            Assert.True(failure.gameObject.activeSelf);
            Assert.Equal("Check.Failed", failure.text);
            Assert.False(success.gameObject.activeSelf);
            Assert.Equal("Music/Titles", music.clip.name);

            skip.onClick.Invoke();
            Assert.False(DialogueManager.isConversationActive);
            DialogueManager.StartConversation("Next");
            Assert.False(skip.interactable);
            Assert.Equal(1f, openLog.alpha);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void SequencesGoBackToTheBoardAndChangeTheScene()
        {
            GameObject boot = StartGame();
            GameManagementLocator.GamePersistence.Reset();
            GameObject board = Host.CreateObject(@"{ ""name"": ""Board"", ""components"": [ { ""type"": ""Vellezo.Rlcs.Common.SecondarySceneUIController"" } ] }");
            Host.Step();
            board.GetComponent<SecondarySceneUIController>().StopContext();

            PlaySequence("BackToPreviousContext()");

            Assert.True(board.activeSelf);
            Assert.True(GameManagementLocator.GamePersistence.HasSavedGame);

            PlaySequence("ChangeScene(Credits)");
            Assert.True(Reached(boot, "Credits"));
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void ConversationsReadThePlayersNameAndAttributes()
        {
            GameObject boot = StartGame();
            PlayerCharacter player = Find<PlayerCharacter>(boot, "Player");
            Host.CreateObject(LuaFunctionsScene);

            Assert.Equal("Marcus", Lua.Run("return PlayerName()").AsString);
            Assert.Equal(player.Attributes.Strength, Lua.Run("return Attr('STR')").AsInt);
            Assert.Equal(player.Attributes.Intellect, Lua.Run("return Attr('int')").AsInt);
            Assert.True(Lua.IsTrue("Attr('CHA') == " + player.Attributes.Charisma));
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void LearningInAConversationRaisesAttributesNoticedWhenItEnds()
        {
            GameObject boot = StartGame();
            PlayerCharacter player = Find<PlayerCharacter>(boot, "Player");
            Host.CreateObject(LuaFunctionsScene);
            UnityEngine.Random.InitState(3);
            int before = player.Attributes.Charisma + player.Attributes.AwarenessPlain + player.Attributes.Intellect;
            DialogueManager.StartConversation("Lesson");

            Lua.Run("Learn()");

            int gained = player.Attributes.Charisma + player.Attributes.AwarenessPlain + player.Attributes.Intellect - before;
            Assert.True(gained > 0);
            Assert.False(Find<Transform>(boot, "AlertPanel").gameObject.activeSelf);
            DialogueManager.StopConversation();
            Assert.True(Find<Transform>(boot, "AlertPanel").gameObject.activeSelf);
            string[] notice = Find<Text>(boot, "AlertText").text.Split(System.Environment.NewLine);
            Assert.Equal("Learn.Main", notice[0]);
            Assert.Equal("Learn.Success", notice[1]);
            Assert.Equal(gained, notice.Length - 2);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void AfterTheCampaignThePlayerGoesOnOrRetiresIntoTheHallOfFame()
        {
            GameObject boot = StartGame();
            Host.CreateObject(LuaFunctionsScene);

            Lua.Run("NextCampaign()");
            Assert.True(Reached(boot, "Lull"));

            Host.CreateObject(LuaFunctionsScene);
            Lua.Run("Retirement('Campaign.Hispania')");
            Assert.True(Reached(boot, "HallOfFame"));
            HallOfFameEntry entry = Assert.Single(Resources.Load<HallOfFameSerializer>("Persistence/HallOfFameSerializer").GetCurrentHallOfFame().Entries);
            Assert.Equal("Marcus", entry.PlayerName);
            Assert.Equal(SavedGameOverReason.Retired, entry.GameOverReason);
            Assert.Equal("Campaign.Hispania", entry.GameOverDescription);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void DialogueVariablesAreSavedWithTheGameAndRestored()
        {
            StartGame();
            GameManagementLocator.GamePersistence.Reset();
            var reader = new DialogueDataReader();
            Lua.Run("Variable['Campaign'] = 2; Variable['Carthago.Nova.Survived'] = true");
            new DialogueDataWriter().IncrementTipsShown(reader);
            GameManagementLocator.GamePersistence.Save();

            GameManagementLocator.GamePersistence.Reset();
            Assert.Equal(0, reader.GetCurrentCampaign());
            Assert.False(reader.GetSurvivedCarthagoNova());
            Lua.Run("Variable['Contest.Race.Won'] = true");

            GameManagementLocator.GamePersistence.Load();
            Assert.True(Host.RunUntil(() => reader.GetCurrentCampaign() == 2, 100));
            Assert.True(reader.GetSurvivedCarthagoNova());
            Assert.Equal(1, reader.GetTipsShown());
            Assert.False(reader.GetWonRace());
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void StorySignalsReachThePlayersBroadcaster()
        {
            GameObject boot = StartGame();
            var heard = new List<string>();
            var broadcaster = PlayerLocator.GetPlayer().PlayerBroadcaster;
            broadcaster.KilledGiant += (sender, e) => heard.Add("KilledGiant");
            broadcaster.Consul += (sender, e) => heard.Add("Consul");
            broadcaster.ModelCitizenAfrica += (sender, e) => heard.Add("ModelCitizenAfrica");

            PlaySequence("SignalEvt(KILLED_GIANT); SignalEvt(CIVIC_CROWN_AFR)");
            PlaySequence("SignalEvt(NOT_A_SIGNAL)");

            Assert.Equal(new[] { "KilledGiant", "ModelCitizenAfrica" }, heard);
            Assert.Empty(Host.Errors);
        }
    }
}
