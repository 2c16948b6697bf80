/*
 * Runs the game in a test host and checks how dialogue drives it: an interlude narration whose end
 * promotes the player and leads to the next scene, sequencer commands that change the shared
 * dialogue panel and music, Lua functions that read and raise the player's attributes, dialogue
 * variables kept in the save, and story signals. Most tests start a game, act through
 * DialogueManager, Lua or sequences, and end by asserting that the host logged no errors.
 * Sequences run through the PlaySequence helper, which waits for each one to finish.
 */
using System.Collections.Generic;
using System.Linq;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Vellezo.Rlcs.Dialogue.Database;
using Vellezo.Rlcs.Management;
using Xunit;

namespace Rlcs.Tests
{
    /// <summary>
    /// D1-D5: narrations and their end, sequencer commands, the game's Lua functions, dialogue variables in the save,
    /// story signals.
    /// </summary>
    public class DialogueTests : GameTest
    {
        /// <summary>
        /// Starts the sequence and steps the host until the returned Sequencer compares equal to
        /// null, which Unity's overloaded equality reports once the component is destroyed at the
        /// end of the sequence. The test fails if that does not happen within the limit of 10 given
        /// to RunUntil.
        /// </summary>
        private static void PlaySequence(string sequence)
        {
            Sequencer sequencer = DialogueManager.PlaySequence(sequence);
            Assert.True(Host.RunUntil(() => sequencer == null, 10));
        }

        [Fact]
        public void InterludeNarrationEndsInAPromotionAndThenTheNextScene()
        {
            StartGame();
            // The end processor finds its promotion regulator factory through the object name
            // "Interlude", so this name has to match the object's own name.
            Host.CreateObject(@"{ ""name"": ""Interlude"", ""components"": [
                { ""type"": ""Vellezo.Rlcs.Characters.Ranks.Promotion.PromotionRegulatorFactory"",
                  ""fields"": { ""settings"": ""Dialogue/InterludePromotion"", ""opinionRecalculators"": [] } },
                { ""type"": ""Vellezo.Rlcs.Management.PromotionInterludeEndProcessor"", ""fields"": { ""promotionRegulatorFactory"": ""Interlude"" } },
                { ""type"": ""Vellezo.Rlcs.Management.Interlude"",
                  ""fields"": { ""transitionNarration"": ""Dialogue/InterludeNarration"", ""nextScene"": { ""m_SceneName"": ""Lull"" } } } ] }");

            // One step is enough for the Interlude to start its transition narration as a
            // conversation.
            Host.Step();
            Assert.True(DialogueManager.isConversationActive);
            Assert.Equal("Interlude", DialogueManager.lastConversationStarted);
            // The rank is still 0 here, so the promotion checked below can only come from the
            // narration's end.
            Assert.Equal(0, Player.Rank.CurrentRank);

            // Ending the conversation applies the promotion and raises the alert at once, as the
            // next two asserts show without stepping the host.
            DialogueManager.StopConversation();

            Assert.Equal(1, Player.Rank.CurrentRank);
            Assert.Equal("The centurion makes you his second. You are now Optio.", Alert);
            // After 30 more steps the active scene is still MainMenu, so the scene change waits
            // for the alert to be dismissed.
            Host.Run(30);
            Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
            Click(boot, "AlertContinue");
            Assert.True(Reached("Lull"));
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void SequencesDriveTheDialoguePanelAndItsMusic()
        {
            StartGame();
            GameObject dialogue = GameObject.FindGameObjectWithTag("MainDialogue");
            AudioSource music = Find<AudioSource>(boot, "Music");
            Button skip = Find<Button>(dialogue, "DialogueSkip");
            CanvasGroup openLog = Find<CanvasGroup>(dialogue, "DialogueOpenLog");
            Text success = Find<Text>(dialogue, "DialogueSuccessText");
            Text failure = Find<Text>(dialogue, "DialogueFailureText");
            DialogueManager.StartConversation("Ambush");
            // Skipping is off when a conversation starts, until a sequence allows it.
            Assert.False(skip.interactable);

            // Each of the four commands has its own effect, and the asserts below check every one
            // of them.
            PlaySequence("AllowSkipping(); DisableLogButton(); CheckOutcome(success, Rank.Optio); ActionMusic()");

            Assert.True(skip.interactable);
            Assert.Equal(0f, openLog.alpha);
            Assert.False(openLog.interactable);
            Assert.True(success.gameObject.activeSelf);
            // The Rank.Optio argument shows as "Optio", while Check.Failed below is shown exactly
            // as written.
            Assert.Equal("Optio", success.text);
            Assert.False(failure.gameObject.activeSelf);
            Assert.True(music.isPlaying);
            Assert.Equal("Music/Battle", music.clip.name);
            // The outcome text hides itself later, within 90 steps.
            Assert.True(Host.RunUntil(() => !success.gameObject.activeSelf, 90));

            // In the next scene (an interlude), the same dialogue UI: the boot object's.
            PlaySequence("ChangeScene(Interlude)");
            Assert.True(Reached("Interlude"));
            // "none" names no outcome text, so that call is expected to pass without raising an
            // error.
            PlaySequence("CheckOutcome(failure, Check.Failed); CheckOutcome(none, Check.Ignored); TitlesMusic()");

            Assert.True(failure.gameObject.activeSelf);
            Assert.Equal("Check.Failed", failure.text);
            Assert.False(success.gameObject.activeSelf);
            Assert.Equal("Music/Titles", music.clip.name);

            // Skip ends the conversation. The next conversation starts with skipping off and the
            // log button back at full alpha, so the sequence's panel changes do not carry over.
            Click(skip);
            Assert.False(DialogueManager.isConversationActive);
            DialogueManager.StartConversation("Next");
            Assert.False(skip.interactable);
            Assert.Equal(1f, openLog.alpha);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void ConversationsReadAndRaiseThePlayersAttributesAndLeadToTheNextCampaign()
        {
            StartGame();
            Host.CreateObject(LuaFunctionsScene);

            Assert.Equal("Marcus", Lua.Run("return PlayerName()").AsString);
            Assert.Equal(Player.Attributes.Strength, Lua.Run("return Attr('STR')").AsInt);
            // The lowercase 'int' resolves to Intellect, so attribute names are read without
            // regard to case.
            Assert.Equal(Player.Attributes.Intellect, Lua.Run("return Attr('int')").AsInt);
            Assert.True(Lua.IsTrue("Attr('CHA') == " + Player.Attributes.Charisma));

            // Learning in a conversation raises attributes, noticed when it ends.
            UnityEngine.Random.InitState(3);
            int before = Player.Attributes.Charisma + Player.Attributes.AwarenessPlain + Player.Attributes.Intellect;
            DialogueManager.StartConversation("Lesson");
            Lua.Run("Learn()");
            int gained = Player.Attributes.Charisma + Player.Attributes.AwarenessPlain + Player.Attributes.Intellect - before;
            Assert.True(gained > 0);
            // No notice appears during the conversation. It is raised only when the conversation
            // is stopped.
            Assert.Null(Alert);
            DialogueManager.StopConversation();
            // The first two lines are fixed, and each later line reports one point gained. With a
            // gain of 2, for example, the notice has 4 lines.
            string[] notice = Alert.Split(System.Environment.NewLine);
            Assert.Equal("You listen and learn.", notice[0]);
            Assert.Equal("Some of it sticks.", notice[1]);
            Assert.All(notice.Skip(2), line => Assert.Matches(@">(Charisma|Awareness|Intellect) rises by 1\.<", line));
            Assert.Equal(gained, notice.Length - 2);

            // After the campaign, the player goes on (retiring: HallOfFameTests).
            Click(boot, "AlertContinue");
            Lua.Run("NextCampaign()");
            Assert.True(Reached("Lull"));
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void DialogueVariablesAreSavedWithTheGameAndRestored()
        {
            NewGame();
            var reader = new DialogueDataReader();
            Lua.Run("Variable['Campaign'] = 2; Variable['Carthago.Nova.Survived'] = true");
            new DialogueDataWriter().IncrementTipsShown(reader);
            GameManagementLocator.GamePersistence.Save();

            // Reset clears the dialogue variables, so the campaign reads 0 and the survival flag
            // reads false.
            GameManagementLocator.GamePersistence.Reset();
            Assert.Equal(0, reader.GetCurrentCampaign());
            Assert.False(reader.GetSurvivedCarthagoNova());
            // This variable is set after the save, so the load below must discard it, as the later
            // check on GetWonRace shows.
            Lua.Run("Variable['Contest.Race.Won'] = true");

            GameManagementLocator.GamePersistence.Load();
            // The restored values show up over the next steps rather than at once, so the test
            // waits up to 100 steps for the campaign.
            Assert.True(Host.RunUntil(() => reader.GetCurrentCampaign() == 2, 100));
            Assert.True(reader.GetSurvivedCarthagoNova());
            Assert.Equal(1, reader.GetTipsShown());
            Assert.False(reader.GetWonRace());
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void StorySignalsReachThePlayersBroadcaster()
        {
            StartGame();
            var heard = new List<string>();
            var broadcaster = Player.PlayerBroadcaster;
            // Consul is subscribed but never signalled, so its absence from the result shows that
            // only the named signals fire.
            broadcaster.KilledGiant += (sender, e) => heard.Add("KilledGiant");
            broadcaster.Consul += (sender, e) => heard.Add("Consul");
            broadcaster.ModelCitizenAfrica += (sender, e) => heard.Add("ModelCitizenAfrica");

            PlaySequence("SignalEvt(KILLED_GIANT); SignalEvt(CIVIC_CROWN_AFR)");
            // An unknown signal raises no event and logs no error.
            PlaySequence("SignalEvt(NOT_A_SIGNAL)");

            // Events arrive in the order the sequence signalled them.
            Assert.Equal(new[] { "KilledGiant", "ModelCitizenAfrica" }, heard);
            Assert.Empty(Host.Errors);
        }
    }
}
