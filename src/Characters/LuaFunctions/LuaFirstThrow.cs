/*
 * Exposes four functions to Dialogue System Lua so the first-throw conversation can play the
 * player's opening javelin throw step by step: spot the high profile target, throw, judge an awful
 * throw, and try to kill. Each function looks up the player when it is called and leaves the rolls
 * to the throw helper. The kill attempt turns its outcome into events and a number the
 * conversation can branch on. RegisterFunctions must run before the conversation calls them, and
 * UnregisterFunctions releases the names.
 */
using PixelCrushers.DialogueSystem;
using Vellezo.Rlcs.Characters.Checks;
using Vellezo.Rlcs.Characters.Defeat;
using Vellezo.Rlcs.Characters.Events;
using Vellezo.Rlcs.Combat.Actions.Helpers;
using Vellezo.Rlcs.Combat.PreliminaryLosses;
using Vellezo.Rlcs.Dialogue.Messages;
using System;

namespace Vellezo.Rlcs.Characters.LuaFunctions
{
    /// <summary>
    /// Lua functions through which the first throw narration plays the opening javelin throw of the player.
    /// </summary>
    public class LuaFirstThrow
    {
        private ThrowActionHelper throwHelper;
        private FirstJavelinThrow throwData;
        private AlteredValueTemplate gainMessageTemplate;

        public LuaFirstThrow(ThrowActionHelper throwHelper, FirstJavelinThrow throwData, AlteredValueTemplate gainMessageTemplate)
        {
            this.throwHelper = throwHelper;
            this.throwData = throwData;
            this.gainMessageTemplate = gainMessageTemplate;
        }

        public event EventHandler<DefeatByPlayerEventArgs> FirstThrowKill;
        public event EventHandler Wounded;
        public event EventHandler ShieldBroken;

        public void RegisterFunctions()
        {
            Lua.RegisterFunction(nameof(FirstThrowHighProfileSpot), this, SymbolExtensions.GetMethodInfo(() => FirstThrowHighProfileSpot()));
            Lua.RegisterFunction(nameof(FirstThrowOnTarget), this, SymbolExtensions.GetMethodInfo(() => FirstThrowOnTarget()));
            // The arguments in these lambdas only let GetMethodInfo identify the method; they are
            // never passed to Lua.
            Lua.RegisterFunction(nameof(FirstThrowAwful), this, SymbolExtensions.GetMethodInfo(() => FirstThrowAwful(0d)));
            Lua.RegisterFunction(nameof(FirstThrowKillAttempt), this, SymbolExtensions.GetMethodInfo(() => FirstThrowKillAttempt(false)));
        }

        public void UnregisterFunctions()
        {
            Lua.UnregisterFunction(nameof(FirstThrowHighProfileSpot));
            Lua.UnregisterFunction(nameof(FirstThrowOnTarget));
            Lua.UnregisterFunction(nameof(FirstThrowAwful));
            Lua.UnregisterFunction(nameof(FirstThrowKillAttempt));
        }

        private bool FirstThrowHighProfileSpot()
        {
            // Without a high profile target in the throw data, the helper is not asked and the
            // spot fails.
            return throwData.HasHighProfileTarget
                && throwHelper.FirstThrowHighProfileSpot(PlayerLocator.GetPlayer(), throwData.HighProfileSpotDifficulty);
        }

        /// <summary>
        /// The player throws the javelin: true if it flies on target.
        /// </summary>
        private bool FirstThrowOnTarget()
        {
            IPlayer player = PlayerLocator.GetPlayer();
            // The javelin is used up before the roll, so it is spent whether or not the throw
            // flies on target.
            player.Inventory.ConsumeJavelin();
            return throwHelper.FirstThrowOnTarget(player);
        }

        private bool FirstThrowAwful(double difficulty)
        {
            // Lua numbers arrive as double and the cast truncates them, so 2.9 becomes a
            // difficulty of 2.
            return throwHelper.FirstThrowAwful(PlayerLocator.GetPlayer(), (int)difficulty);
        }

        /// <summary>
        /// The javelin on target strikes the high profile or a regular enemy: returns the FirstThrowOnTargetOutcome as a number.
        /// </summary>
        private double FirstThrowKillAttempt(bool highProfile)
        {
            IPlayer player = PlayerLocator.GetPlayer();
            // A target is made for this attempt only and is removed from the game below, whatever
            // the outcome.
            ICharacter target = highProfile ? throwData.MakeHighProfileEnemy() : throwData.MakeRegularEnemy();
            int difficulty = highProfile ? throwData.HighProfileThrowDifficulty : throwData.ThrowDifficulty;

            FirstThrowOnTargetOutcome outcome = throwHelper.FirstThrowKillAttempt(player, target, difficulty);
            switch (outcome)
            {
                case FirstThrowOnTargetOutcome.Killed:
                    // The kill event is raised after OnDefeat and carries feedback built from the
                    // gain message template.
                    target.OnDefeat(player);
                    FirstThrowKill?.Invoke(this, new DefeatByPlayerEventArgs(target, new DialogueDefeatedByPlayerFeedback(gainMessageTemplate)));
                    break;
                case FirstThrowOnTargetOutcome.Wounded:
                    Wounded?.Invoke(this, null);
                    break;
                case FirstThrowOnTargetOutcome.ShieldBroken:
                    ShieldBroken?.Invoke(this, null);
                    break;
            }
            target.RemoveFromGame();

            // Lua receives the enum's numeric value. Outcomes the switch does not handle raise no
            // event but are still returned.
            return (double)outcome;
        }
    }
}
