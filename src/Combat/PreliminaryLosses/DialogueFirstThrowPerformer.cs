/*
 * Runs the opening javelin throw as a dialogue conversation and reports the outcome through three
 * events. PerformFirstThrow either finishes at once or does the full run. The full run registers
 * the Lua functions, hooks the Lua throw events, starts the narration and waits for the
 * conversation to end. The conversation-end handler undoes every subscription and the
 * registration, then raises FirstThrowIsFinished.
 */
namespace Vellezo.Rlcs.Combat.PreliminaryLosses {
    using System;
    using Vellezo.Rlcs.Characters;
    using Vellezo.Rlcs.Characters.Events;
    using Vellezo.Rlcs.Characters.LuaFunctions;
    using Vellezo.Rlcs.Dialogue;

    public class DialogueFirstThrowPerformer : IFirstThrowPerformer {
        private LuaFirstThrow luaFirstThrow;

        private Narration firstThrowNarration;

        public DialogueFirstThrowPerformer(LuaFirstThrow luaFirstThrow, Narration firstThrowNarration) {
            this.luaFirstThrow = luaFirstThrow;
            this.firstThrowNarration = firstThrowNarration;
        }

        public event EventHandler<DefeatByPlayerEventArgs> FirstThrowKill;
        public event EventHandler FirstThrowForcedFallback;
        public event EventHandler FirstThrowIsFinished;

        public void PerformFirstThrow(IPlayer player) {
            // With no narration or no javelins carried, there is no throw. Completion is signalled
            // at once and nothing is registered, so the cleanup handler never runs.
            if (firstThrowNarration == null || player.Inventory.Javelin.Javelins == 0) {
                FirstThrowIsFinished?.Invoke(this, null);
                return;
            }

            luaFirstThrow.RegisterFunctions();
            luaFirstThrow.FirstThrowKill += LuaFirstThrow_FirstThrowKill;
            luaFirstThrow.Wounded += LuaFirstThrow_CausedFallback;
            luaFirstThrow.ShieldBroken += LuaFirstThrow_CausedFallback;

            firstThrowNarration.StartNarration();

            // The handler removes itself, so only the first conversation end after this call
            // triggers the cleanup.
            DialogueManagerConversationListener.ConversationFinished += DialogueManagerConversationListener_ConversationFinished;
        }

        private void LuaFirstThrow_FirstThrowKill(object sender, DefeatByPlayerEventArgs e) {
            FirstThrowKill?.Invoke(this, e);
        }

        /// <summary>
        /// Wounded and shield-broken both map to the same forced-fallback event, re-raised with
        /// this performer as sender.
        /// </summary>
        private void LuaFirstThrow_CausedFallback(object sender, EventArgs e) {
            FirstThrowForcedFallback?.Invoke(this, e);
        }

        private void DialogueManagerConversationListener_ConversationFinished(object sender, EventArgs e) {
            DialogueManagerConversationListener.ConversationFinished -= DialogueManagerConversationListener_ConversationFinished;

            luaFirstThrow.FirstThrowKill -= LuaFirstThrow_FirstThrowKill;
            luaFirstThrow.Wounded -= LuaFirstThrow_CausedFallback;
            luaFirstThrow.ShieldBroken -= LuaFirstThrow_CausedFallback;
            luaFirstThrow.UnregisterFunctions();

            FirstThrowIsFinished?.Invoke(this, null);
        }
    }
}
