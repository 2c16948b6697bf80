/*
 * Runs the turn order of a combat. PrepareRound raises StartRound, AlmostRotation or Rotation, and
 * ExecuteRound pushes every participant onto a stack by initiative so they act one at a time. Each
 * turn is driven by events: the actor's ActionHandler raises Command, the command runs, and the
 * Fighter's EndOfAction either grants another action or moves on to the next character. A
 * knocked-out fighter leaves the participant list and is reported through FighterDefeated. When
 * the stack empties, PrepareRound runs again.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.CustomEvents;
using Vellezo.Rlcs.Characters.Checks;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Rng;
using Vellezo.Rlcs.Combat.Messages;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Vellezo.Rlcs.Combat
{
    public class TurnHandler
    {
        
        /// <summary>
        /// Entries are removed on KO, so a character still waiting in actingOrder is skipped when
        /// its turn comes.
        /// </summary>
        private List<ICharacter> participants;
        private Stack<ICharacter> actingOrder;
        private int roundCount;
        private int roundLimit;
        private int roundsToAlmostRotation;
        /// <summary>
        /// True until someone actually acts in the round set up by InitializeRound; its value goes
        /// out with the next StartRound.
        /// </summary>
        private bool roundEmpty;
        private IMultiActionChecker multiActionChecker;

        
        private ICharacter actingCharacter;

        public event EventHandler<StartRoundEventArgs> StartRound;
        public event EventHandler Rotation;
        public event EventHandler AlmostRotation;
        public event EventHandler<FighterDefeatedEventArgs> FighterDefeated;

        private InitiativeComparer initiativeComparer;

        /// <summary>
        /// The player is always first in the list, then enemies, then allies if given. Allies may
        /// be null, but enemies may not, because AddRange throws on a null argument.
        /// </summary>
        public TurnHandler(ICharacter player, IEnumerable<ICharacter> enemies, IEnumerable<ICharacter> allies, IMultiActionChecker multiActionChecker)
        {
            this.multiActionChecker = multiActionChecker;
            participants = new List<ICharacter> { player };
            participants.AddRange(enemies);
            if (allies != null)
            {
                participants.AddRange(allies);
            }

            roundCount = 0;
            roundLimit = 0;
            roundsToAlmostRotation = 0;

            roundEmpty = true;

            initiativeComparer = new InitiativeComparer();

            actingOrder = new Stack<ICharacter>();

            foreach (ICharacter participant in participants)
            {
                participant.Fighter.Ko += Fighter_Ko;
            }
        }

        /// <summary>
        /// A roundLimit of zero or less means there is no limit, since PrepareRound checks the
        /// limits only when roundLimit is positive.
        /// </summary>
        public void SetRoundLimit(int roundLimit, int roundsToAlmostRotation)
        {
            this.roundLimit = roundLimit;
            this.roundsToAlmostRotation = roundsToAlmostRotation;
        }

        /// <summary>
        /// Only the throw handlers are attached, so the player's command leads to
        /// Fighter_ThrowEndOfAction. That skips multi-action and end-of-turn handling and goes to
        /// ActNext. With the stack empty, as after construction, ActNext calls PrepareRound.
        /// </summary>
        public void ThrowingPhase(IPlayer player, IContextInfo contextInfo)
        {
            actingCharacter = player;

            actingCharacter.ActionHandler.Command += ActionHandler_ThrowCommand;
            player.ActionHandler.RangedAct();
        }

        /// <summary>
        /// Example with roundLimit 10 and roundsToAlmostRotation 2: AlmostRotation fires as round 8
        /// starts. The call after round 10 raises Rotation instead of starting a new round, and
        /// roundCount is not increased.
        /// </summary>
        public void PrepareRound()
        {
            if (roundLimit > 0 && roundCount >= roundLimit)
            {
                Rotation?.Invoke(this, null);

                return;
            }

            roundCount += 1;

            if (roundLimit > 0 && roundLimit - roundCount == roundsToAlmostRotation)
            {
                AlmostRotation?.Invoke(this, null);
            }

            StartRound?.Invoke(null, new StartRoundEventArgs(roundCount, roundEmpty));
        }

        public void ExecuteRound()
        {
            InitializeRound();

            ActNext();
        }

        /// <summary>
        /// The newcomer joins participants but not actingOrder, so it first acts in the next round
        /// built by InitializeRound.
        /// </summary>
        public void EnterTheFray(ICharacter reinforcement)
        {
            reinforcement.Fighter.Ko += Fighter_Ko;
            participants.Add(reinforcement);
        }

        /// <summary>
        /// Removing a handler that is not attached does nothing for C# events, so all four turn
        /// handlers are detached whichever phase was running.
        /// </summary>
        public void Close()
        {
            if (actingCharacter != null)
            {
                actingCharacter.ActionHandler.Command -= ActionHandler_Command;
                actingCharacter.ActionHandler.Command -= ActionHandler_ThrowCommand;
                actingCharacter.Fighter.EndOfAction -= Fighter_EndOfAction;
                actingCharacter.Fighter.EndOfAction -= Fighter_ThrowEndOfAction;
            }

            foreach (ICharacter participant in participants)
            {
                participant.Fighter.Ko -= Fighter_Ko;
            }

        }

        private void Fighter_Ko(object sender, FighterDefeatedEventArgs e)
        {
            e.Defeated.Fighter.Ko -= Fighter_Ko;
            participants.Remove(e.Defeated);

            FighterDefeated?.Invoke(sender, e);
        }

        private void ActionHandler_Command(object sender, CommandEventArgs e)
        {
            actingCharacter.ActionHandler.Command -= ActionHandler_Command;
            actingCharacter.Fighter.EndOfAction += Fighter_EndOfAction;

            e.ActionCommand.Execute();
        }

        private void ActionHandler_ThrowCommand(object sender, CommandEventArgs e)
        {
            actingCharacter.ActionHandler.Command -= ActionHandler_ThrowCommand;
            actingCharacter.Fighter.EndOfAction += Fighter_ThrowEndOfAction;

            e.ActionCommand.Execute();
        }

        /// <summary>
        /// Multi-action is never tried in round 1. On success, the same character acts again with
        /// inMultiAction set. Otherwise its turn ends, it is cleared as the actor and the next
        /// character is chosen.
        /// </summary>
        private void Fighter_EndOfAction(object sender, EventArgs e)
        {
            actingCharacter.Fighter.EndOfAction -= Fighter_EndOfAction;

            if (roundCount > 1 && multiActionChecker.AttemptMultiAction(actingCharacter, RandomLocator.RandomGenerator))
            {
                var translator = TranslationLocator.Translator;
                CombatMessageStream.FeedLogMessage(multiActionChecker.GetLocalizedSuccessfulMessage(actingCharacter.GetLocalizedCharName(translator), translator));
                actingCharacter.Fighter.MultiActionOccurrence();
                CurrentCharacterPerformAct(true);
            }
            else
            {
                actingCharacter.Fighter.OnEndOfTurn();
                actingCharacter = null;
                ActNext();
            }
        }

        private void Fighter_ThrowEndOfAction(object sender, EventArgs e)
        {
            actingCharacter.Fighter.EndOfAction -= Fighter_ThrowEndOfAction;

            actingCharacter = null;
            ActNext();
        }

        private void InitializeRound()
        {
            
            // OrderBy sorts ascending and the stack pops the last item pushed first, so the
            // highest initiative acts first. Example: quickness 3, 7 and 5 are pushed as 3, 5, 7
            // and popped as 7, 5, 3.
            foreach (var p in participants.OrderBy(p => p, initiativeComparer)) {
                actingOrder.Push(p);
            }

            roundEmpty = true;
        }

        private void ActNext()
        {
            if (actingOrder.Count == 0)
            {
                PrepareRound();

                return;
            }

            actingCharacter = actingOrder.Pop();

            if (!participants.Contains(actingCharacter))
            {
                ActNext();

                return;
            }


            CurrentCharacterPerformAct();
        }

        /// <summary>
        /// From round 2 on, a character can lose its action; it is then cleared and the next
        /// character goes. Otherwise the round is marked as not empty and Command is awaited after
        /// Act.
        /// </summary>
        private void CurrentCharacterPerformAct(bool inMultiAction = false)
        {
            if (roundCount > 1 && multiActionChecker.MissesAction(actingCharacter, RandomLocator.RandomGenerator, inMultiAction))
            {
                var translator = TranslationLocator.Translator;
                CombatMessageStream.FeedLogMessage(multiActionChecker.GetLocalizedMissedMessage(actingCharacter.GetLocalizedCharName(translator), translator));
                actingCharacter.Fighter.MissedActionOccurrence();
                actingCharacter = null;
                ActNext();
            }
            else
            {
                roundEmpty = false;
                actingCharacter.ActionHandler.Command += ActionHandler_Command;
                actingCharacter.ActionHandler.Act();
            }
        }
    }

    class InitiativeComparer : IComparer<ICharacter>
    {
        /// <summary>
        /// Compares by Quickness, then by Coordination. A tie in both returns 0, and OrderBy keeps
        /// tied characters in list order, so among them the one later in participants acts first.
        /// </summary>
        public int Compare(ICharacter x, ICharacter y)
        {
            var xAttributes = x.Attributes;
            var yAttributes = y.Attributes;

            

            if (xAttributes.Quickness > yAttributes.Quickness)
            {
                return 1;
            }
            else if (xAttributes.Quickness < yAttributes.Quickness)
            {
                return -1;
            }

            if (xAttributes.Coordination > yAttributes.Coordination)
            {
                return 1;
            }
            else if (xAttributes.Coordination < yAttributes.Coordination)
            {
                return -1;
            }

            return 0;
        }
    }
}
