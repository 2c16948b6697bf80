/*
 * Declares a combatant's full surface during a fight: lifecycle events from entering combat
 * through each action and turn to a knockout, per-fight flags and counters, its depiction, and its
 * cooldown, recover and respite helpers. PrepareForCombat assigns a side, Action runs a specific
 * action, and rotation and combat ends are applied through separate calls. Occurrence methods
 * record missed actions, multiple actions and successful attacks. Most flags are read-only, but
 * callers can set whether the fighter was attacked since its last action, its multi-attacks in the
 * round and its consecutive missed actions.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.CustomEvents;
using Vellezo.Rlcs.Combat.Depictions;
using Vellezo.Rlcs.Combat.Fighters.Details.Counters;
using Vellezo.Rlcs.Combat.Fighters.Effects;
using Vellezo.Rlcs.Combat.Fighters.Regeneration;
using System;
using Vellezo.Rlcs.Combat.Actions.Specific;


namespace Vellezo.Rlcs.Combat.Fighters
{
    public interface IFighter
    {
        event EventHandler EnteringCombat;

        event EventHandler ActionStarted;
        event EventHandler ActionFinished;
        event EventHandler EndOfAction;
        event EventHandler EndOfTurn;

        event EventHandler<FighterDefeatedEventArgs> Ko;

        event EventHandler WasVictimOfAttack;
        event EventHandler MissedAction;
        event EventHandler MultiAction;

        Side Side { get; }

        ICooldownRegulator CooldownRegulator { get; }

        bool WasAttackedSinceLastAction { get; set; }
        bool WasHitSinceLastAction { get; }
        bool EverHitByPlayer { get; }
        bool EverHitByAlly { get; }
        bool IsUnderEnclosedExemptPenalty { get; }
        bool IsPhalanx { get; }

        int MultiAttacksInRound { get; set; }
        int ConsecutiveMissedActions { get; set; }

        ICombatDepiction Depiction { get; }
        IRecoverCounter RecoverCounter { get; }
        IRespiteCounter RespiteCounter { get; }

        void Action(ISpecificAction specificAction);
        EffectTracker StartEffectsTracking();
        void PrepareForCombat(Side sideToAssign);
        void ApplyRotationEnd(bool fallBack);
        void ApplyCombatEnd();

        void OnEndOfTurn();
        void MissedActionOccurrence();
        void MultiActionOccurrence();
        void SuccessfullyAttacked(bool byPlayer);

        bool QualifiesWoundedCombatInterrupted();
    }
}
