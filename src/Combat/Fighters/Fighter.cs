using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Actions.Outcome;
using Vellezo.Rlcs.Combat.CustomEvents;
using Vellezo.Rlcs.Combat.Depictions;
using Vellezo.Rlcs.Combat.Fighters.Details.Counters;
using Vellezo.Rlcs.Combat.Fighters.Details.Reach;
using Vellezo.Rlcs.Combat.Fighters.Regeneration;
using Vellezo.Rlcs.Combat.Settings;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Fighters
{
    /// <summary>
    /// Awake takes the character and the combat depiction from the same GameObject. The cooldown
    /// regulator is optional.
    /// </summary>
    public class Fighter : MonoBehaviour, IFighter
    {
        [SerializeField] private SpatialSettings spatialSettings;

        private Side side;
        private ICharacter character;

        private ICombatDepiction combatDepiction;
        private ActionApplier applier;
        private ActionState actionState;
        private IEnclosedExemptPenaltyTracker enclosedExemptPenaltyTracker;

        private ICooldownRegulator cooldownRegulator;
        private IRecoverCounter recoverCounter;
        private IRespiteCounter respiteCounter;

        public event EventHandler EnteringCombat;

        public event EventHandler ActionStarted;

        public event EventHandler ActionFinished;

        public event EventHandler<FighterDefeatedEventArgs> Ko;

        public event EventHandler EndOfAction;

        public event EventHandler EndOfTurn;

        public event EventHandler WasVictimOfAttack;

        public event EventHandler MissedAction;

        public event EventHandler MultiAction;

        public Side Side { get { return side; } }

        public ICooldownRegulator CooldownRegulator { get { return cooldownRegulator; } }

        public ICombatDepiction Depiction
        {
            get { return combatDepiction; }
            private set
            {
                combatDepiction = value;
            }
        }

        private bool wasAttackedSinceLastAction;

        public bool WasAttackedSinceLastAction
        {
            get
            {
                return wasAttackedSinceLastAction;
            }

            set
            {
                wasAttackedSinceLastAction = value;
            }
        }

        private bool wasHitSinceLastAction;

        public bool WasHitSinceLastAction
        {
            get { return wasHitSinceLastAction; }
            // Every assignment of true notifies the penalty tracker and raises WasVictimOfAttack,
            // even when the flag was already set. False only clears the flag.
            private set
            {
                wasHitSinceLastAction = value;
                if(wasHitSinceLastAction)
                {
                    enclosedExemptPenaltyTracker.Hit();
                    WasVictimOfAttack?.Invoke(this, null);
                }
            }
        }

        public bool IsUnderEnclosedExemptPenalty { get { return enclosedExemptPenaltyTracker.IsUnderPenalty; } }

        private int multiAttacksInRound;

        public int MultiAttacksInRound
        {
            get { return multiAttacksInRound; }
            set
            {
                multiAttacksInRound = value;
            }
        }

        private int consecutiveMissedActions;

        public int ConsecutiveMissedActions
        {
            get { return consecutiveMissedActions; }
            set
            {
                consecutiveMissedActions = value;
            }
        }

        private bool everHitByPlayer;

        public bool EverHitByPlayer
        {
            get { return everHitByPlayer; }
            private set { everHitByPlayer = value; }
        }

        private bool everHitByAlly;

        public bool EverHitByAlly
        {
            get { return everHitByAlly; }
            private set { everHitByAlly = value; }
        }

        /// <summary>
        /// Read from the weapon held at the moment of each call.
        /// </summary>
        public bool IsPhalanx { get { return spatialSettings.IsPhalanxWeapon(character.Inventory.Weapon.HeldWeapon.Reach); } }

        public IRecoverCounter RecoverCounter { get { return recoverCounter; } }

        public IRespiteCounter RespiteCounter { get { return respiteCounter; } }

        public void Action(Actions.Specific.ISpecificAction specificAction)
        {
            // ActionStarted comes before Act, and ActionFinished after the outcome has been
            // applied.
            ActionStarted?.Invoke(this, null);
            IActionOutcome actionOutcome = specificAction.Act(character);
            applier.Execute(actionOutcome);
            ActionFinished?.Invoke(this, null);
        }

        public void PrepareForCombat(Side sideToAssign)
        {
            side = sideToAssign;

            // Sloped ground lowers the stance cap and fills stance to it. Slope 0.8 gives cap 0.8
            // and stance 0.8. At 1 or above, the cap is left alone.
            if (sideToAssign.SlopeCoefficient < 1f)
            {
                float newCap = 1f * Side.SlopeCoefficient;
                character.Stats.ChangeStanceCap(newCap);
                character.Stats.Stance = newCap;
            }

            MultiAttacksInRound = 0;
            ConsecutiveMissedActions = 0;

            // Handlers run before the penalty tracker and counters below are set up for this
            // combat.
            EnteringCombat?.Invoke(this, null);

            // Rebuilt each combat from the held weapon and the side's Enclosed flag. It is cleared
            // again in ResetAfterCombatPhase.
            enclosedExemptPenaltyTracker = character.Inventory.Weapon.HeldWeapon.MakeEnclosedExemptPenaltyTracker(spatialSettings, sideToAssign.Enclosed);

            cooldownRegulator.ResetCooldown();
            recoverCounter.ResetCounter();
            respiteCounter.ResetCounter();
        }

        public Effects.EffectTracker StartEffectsTracking()
        {
            Effects.EffectTracker tracker = new Effects.EffectTracker(spatialSettings, this);
            tracker.StartTracking(character.Stats, character.Inventory, side);
            return tracker;
        }

        public void OnEndOfTurn()
        {
            // Must tick before the attacked flag is cleared, since it reads this turn's value.
            enclosedExemptPenaltyTracker.TimeTick(WasAttackedSinceLastAction);

            WasAttackedSinceLastAction = false;
            WasHitSinceLastAction = false;

            cooldownRegulator.ReduceCooldown();

            EndOfTurn?.Invoke(this, null);
        }

        /// <summary>
        /// Rotation end keeps the side and recovers fatigue. Combat end clears the side and
        /// recovers none.
        /// </summary>
        public void ApplyRotationEnd(bool fallBack)
        {
            ResetAfterCombatPhase();
            ReduceFatigueAfterRotation(fallBack);
        }

        public void ApplyCombatEnd()
        {
            ResetAfterCombatPhase();
            // ~ The fighter does not know its own side until combat starts; a null side means "not in combat".
            side = null;
        }

        public void MissedActionOccurrence()
        {
            MissedAction?.Invoke(this, null);
        }

        public void MultiActionOccurrence()
        {
            MultiAction?.Invoke(this, null);
        }

        /// <summary>
        /// Reads side, so this is valid only between PrepareForCombat and ApplyCombatEnd.
        /// </summary>
        public void SuccessfullyAttacked(bool byPlayer)
        {
            // Set before the early return, so hits by the player count too.
            WasHitSinceLastAction = true;

            if (byPlayer)
            {
                EverHitByPlayer = true;
                return;
            }

            // We don't want the the rule "fleeing from normal NPCs" to be applied to those fighters that were in duels with other NPCs, so we exclude combat logs where an NPC was beaten by another.
            if (side.Opponents.Count > 1 && !side.IsPlayerSide)
            {
                EverHitByAlly = true;
            }
        }

        public bool QualifiesWoundedCombatInterrupted()
        {
            // Player-side and phalanx fighters never qualify.
            if (side.IsPlayerSide || IsPhalanx) { return false; }
            // We want to know (after the battle has ended) if a non-player character suffereded a serious wound which wasn't inflicted by another NPC.
            return character.Stats.IsSeriouslyWounded && !everHitByAlly;
        }

        private void Awake()
        {
            character = GetComponent<ICharacter>();

            Depiction = GetComponent<ICombatDepiction>();

            // A missing regulator is replaced, so callers never need a null check.
            cooldownRegulator = GetComponent<ICooldownRegulator>() ?? new NullCooldownRegulator();

            applier = new ActionApplier(Depiction);

            actionState = new ActionState(this, applier);
            actionState.End += ActionState_End;

            recoverCounter = new RecoverCounter(this);
            respiteCounter = new RespiteCounter(this);

            WasAttackedSinceLastAction = false;
            WasHitSinceLastAction = false;

            EverHitByPlayer = false;
            EverHitByAlly = false;

            ConsecutiveMissedActions = 0;
            MultiAttacksInRound = 0;
        }

        private void Start()
        {
            character.Stats.Lost += Stats_Lost;
            character.Stats.DangerousHealthReached += Stats_DangerousHealthReached;
        }

        private void Stats_DangerousHealthReached(object sender, EventArgs e)
        {

        }

        private void Stats_Lost(object sender, EventArgs e)
        {
            // Ko is raised before Die, so handlers run while the character is not yet dead. The
            // sender is the stats object, not the fighter.
            Ko?.Invoke(sender, new FighterDefeatedEventArgs(character, true));
            character.Die();
        }

        private void ActionState_End(object sender, EventArgs e)
        {
            EndOfAction?.Invoke(this, null);
        }

        private void ResetAfterCombatPhase()
        {
            WasAttackedSinceLastAction = false;
            WasHitSinceLastAction = false;

            // The cap is reset before stance is set to 1. After a slope cap of 0.8, stance returns
            // to the full 1.
            character.Stats.ResetStanceCap();
            // We reset the stance here rather than resetting it at every turn's end based on correct stance level,
            // because, at the end of the turn, the provisional stance when a malus should be applied is still not real (the malus will be removed before the turn really ends)
            character.Stats.Stance = 1f;

            character.Stats.ResetAttitude();

            cooldownRegulator.ResetCooldown();
            recoverCounter.ResetCounter();
            respiteCounter.ResetCounter();

            // IsUnderEnclosedExemptPenalty and OnEndOfTurn need PrepareForCombat to run again
            // before they are used.
            enclosedExemptPenaltyTracker = null;
        }

        private void ReduceFatigueAfterRotation(bool fallBack)
        {
            // Falling back recovers the full endurance; otherwise a tenth. Endurance 30 gives 30
            // or 3.
            int divisor = fallBack ? 1 : 10;
            character.Stats.Fatigue -= character.Attributes.Endurance / divisor;
        }

        private void OnValidate()
        {
            
        }
    }

    /// <summary>
    /// ~ Describes the characteristics of a side in combat
    /// </summary>
    public class Side
    {
        /// <summary>
        /// The opponents
        /// </summary>
        private ICollection<ICharacter> opponents;

        /// <summary>
        /// True if my space is narrow
        /// </summary>
        private bool enclosed;

        /// <summary>
        /// Represents the angle of the ground that characters of this side are standing on. Values lower than one mean an unbalanced ground.
        /// </summary>
        private float slopeCoefficient;

        public Side(ICollection<ICharacter> opponents, bool enclosed, float slopeCoefficient)
        {
            Opponents = opponents;
            Enclosed = enclosed;
            SlopeCoefficient = slopeCoefficient;
        }


        /// <summary>
        /// ~ True if my space is narrow
        /// </summary>
        public bool Enclosed
        {
            get => enclosed;
            set { enclosed = value; }
        }

        /// <summary>
        /// ~ True if the player is not among my opponents
        /// </summary>
        public bool IsPlayerSide { get { return !Opponents.Any(o => o.IsThePlayer); } }

        /// <summary>
        /// ~ The opponents
        /// </summary>
        public ICollection<ICharacter> Opponents
        {
            get => opponents;
            private set { opponents = value; }
        }

        /// <summary>
        /// ~ Represents the angle of the ground that characters of this side are standing on. Values lower than one mean an unbalanced ground.
        /// </summary>
        public float SlopeCoefficient
        {
            get => slopeCoefficient;
            private set { slopeCoefficient = value; }
        }

        /// <summary>
        /// Same test PrepareForCombat uses to lower the stance cap.
        /// </summary>
        public bool IsUnfavourableGround { get { return slopeCoefficient < 1f; } }
    }

}
