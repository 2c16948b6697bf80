/*
 * Keeps the set of effect types currently active on one fighter and raises activation and
 * deactivation events only when that set actually changes. StartTracking evaluates fatigue, slope,
 * enclosed-space weapon and shield effects once, then subscribes to fatigue and shield events,
 * plus attack and end-of-turn events for enclosed-exempt weapons, to re-evaluate them.
 * StopTracking removes those subscriptions and empties the set. Slope and the normal
 * enclosed-weapon effect are evaluated only when tracking starts.
 */
using Vellezo.Rlcs.Characters.Stats;
using Vellezo.Rlcs.Combat.CustomEvents;
using Vellezo.Rlcs.Combat.Settings;
using Vellezo.Rlcs.Inventory;
using Vellezo.Rlcs.Inventory.Slots.Events;
using System;
using System.Collections.Generic;

namespace Vellezo.Rlcs.Combat.Fighters.Effects
{
    /// <summary>
    /// ~ Manages the (de)activation of the effects on a fighter, enabling effects' identification as they happen.
    /// To do so, it listens for relevant events, polls for the state of various properties and triggers events depending
    /// on the result. Basically, this is a lazy calculator.
    /// </summary>
    public class EffectTracker
    {
        private ISpatialSettings spatialSettings;
        private IFighter fighter;
        private StatSet statSet;
        private CharInventory inventory;
        private Side side;

        /// <summary>
        /// Fatigue level whose effect is currently in the set. It starts at 0, which maps to no
        /// effect, so the first real level only adds an effect.
        /// </summary>
        private int lastFatigueLevel;
        /// <summary>
        /// Fixed for the whole tracking session from the weapon held when tracking starts. It
        /// decides which enclosed-space rule applies and which fighter events are subscribed.
        /// </summary>
        private bool usingEnclosedExemptWeapon;

        private HashSet<EffectType> activeEffects;
        /// <summary>
        /// Guards StartTracking and StopTracking, so repeated calls neither subscribe twice nor
        /// unsubscribe handlers that were never added.
        /// </summary>
        private bool tracking;

        public event EventHandler<EffectEventArgs> EffectActivated;

        public event EventHandler<EffectEventArgs> EffectDeactivated;

        public EffectTracker(ISpatialSettings spatialSettings, IFighter fighter)
        {
            this.spatialSettings = spatialSettings;
            this.fighter = fighter;

            lastFatigueLevel = 0;

            tracking = false;

            activeEffects = new HashSet<EffectType>();
        }

        public void StartTracking(StatSet charStatSet, CharInventory charInventory, Side side)
        {
            // Order matters below: inventory must be stored before the weapon check, and side
            // before HandleSide and HandleShield, which both read it.
            if(tracking) { return; }

            tracking = true;

            statSet = charStatSet;
            inventory = charInventory;

            // Evaluated once before subscribing, so the set reflects the current fatigue
            // immediately rather than only after the next change.
            HandleFatigue(statSet.GetFatigueLevel());

            statSet.FatigueChanged += StatSet_FatigueChanged;

            usingEnclosedExemptWeapon = spatialSettings.IsEnclosedExemptWeapon(inventory.Weapon.HeldWeapon.SkillType);

            this.side = side;
            HandleSide();

            if(usingEnclosedExemptWeapon)
            {
                fighter.WasVictimOfAttack += Fighter_WasVictimOfAttack;
                fighter.EndOfTurn += Fighter_EndOfTurn;
            }

            // A null held shield counts as having no shield.
            HandleShield(inventory.Shield.HeldShield == null);

            inventory.Shield.ShieldChanged += Shield_ShieldChanged;
        }

        public void StopTracking()
        {
            if(!tracking) { return; }

            statSet.FatigueChanged -= StatSet_FatigueChanged;

            if(usingEnclosedExemptWeapon)
            {
                fighter.WasVictimOfAttack -= Fighter_WasVictimOfAttack;
                fighter.EndOfTurn -= Fighter_EndOfTurn;
            }

            inventory.Shield.ShieldChanged -= Shield_ShieldChanged;

            side = null;
            inventory = null;
            statSet = null;

            activeEffects.Clear();

            tracking = false;
        }

        /// <summary>
        /// Returns the live set, not a copy, so its contents change with later events and are
        /// emptied by StopTracking.
        /// </summary>
        public IEnumerable<EffectType> GetActiveEffects()
        {
            return activeEffects;
        }

        private void Fighter_WasVictimOfAttack(object sender, EventArgs e)
        {
            HandleEnclosedExemptWeapon();
        }

        private void Fighter_EndOfTurn(object sender, EventArgs e)
        {
            HandleEnclosedExemptWeapon();
        }

        private void StatSet_FatigueChanged(object sender, EventArgs e)
        {
            HandleFatigue(statSet.GetFatigueLevel());
        }

        private void Shield_ShieldChanged(object sender, ShieldSlotEventArgs e)
        {
            HandleShield(e.HeldShield == null);
        }

        private void HandleSide()
        {
            // Slope does not depend on the weapon. It is never deactivated individually, only
            // cleared by StopTracking.
            if(side.IsUnfavourableGround) { ActivateEffect(EffectType.Slope); }

            // Exempt weapons use the fighter's penalty state instead of the enclosed-weapon rule,
            // so this method adds at most one of the two enclosed weapon effects.
            if(usingEnclosedExemptWeapon)
            {
                HandleEnclosedExemptWeapon();
                return;
            }

            // Here is the logic for Normal weapons that can be subject to the enclosed penalty
            if(spatialSettings.IsEnclosedPenaltyAppliable(fighter.Side.Enclosed, inventory.Weapon.HeldWeapon.SkillType, inventory.Weapon.HeldWeapon.Reach))
            {
                ActivateEffect(EffectType.EnclosedWeapon);
            }
        }

        /// <summary>
        /// Runs at start, after every attack taken and after every turn end, mirroring the
        /// fighter's current exempt-penalty flag into the set.
        /// </summary>
        private void HandleEnclosedExemptWeapon()
        {
            if(!usingEnclosedExemptWeapon) { return; }

            if(fighter.IsUnderEnclosedExemptPenalty)
            {
                ActivateEffect(EffectType.EnclosedExemptPenalty);
                return;
            }
            DeactivateEffect(EffectType.EnclosedExemptPenalty);
        }

        private void HandleShield(bool noShield)
        {
            // Enclosed defense requires all three conditions: no shield, an enclosed side, and a
            // weapon that is not a phalanx weapon. Any other combination removes it.
            if (noShield && side.Enclosed && !fighter.IsPhalanx)
            {
                ActivateEffect(EffectType.EnclosedDefense);
                return;
            }
            DeactivateEffect(EffectType.EnclosedDefense);
        }

        private void HandleFatigue(int newFatigueLevel)
        {
            // Example: going from level 2 to 4 deactivates Tired and activates Exhausted. Going
            // from 3 to 5, both levels map to Exhausted, so it is removed and added again, raising
            // both events. Equal levels change nothing.
            if(lastFatigueLevel != newFatigueLevel)
            {
                TryEffectEvent(DeactivateEffect, EffectByFatigueLevel(lastFatigueLevel));
                TryEffectEvent(ActivateEffect, EffectByFatigueLevel(newFatigueLevel));
                lastFatigueLevel = newFatigueLevel;
            }
        }

        /// <summary>
        /// Levels 1 to 3 map to Fatigued, Tired and Exhausted. Every level above 3 stays Exhausted,
        /// and levels below 1 give null, meaning no fatigue effect.
        /// </summary>
        private EffectType? EffectByFatigueLevel(int level)
        {
            switch(level)
            {
                case 1: return EffectType.Fatigued;
                case 2: return EffectType.Tired;
                case 3: return EffectType.Exhausted;
                default: return level < 1 ? (EffectType?)null : EffectType.Exhausted;
            }
        }

        /// <summary>
        /// Lets the fatigue code pass a level that maps to no effect without a separate null check
        /// at each call.
        /// </summary>
        private void TryEffectEvent(Action<EffectType> eventRaiser, EffectType? possibleEffectType)
        {
            if(possibleEffectType.HasValue) { eventRaiser(possibleEffectType.Value); }
        }

        private void ActivateEffect(EffectType effect)
        {
            // HashSet.Add returns false for an effect already present, so repeated activation
            // raises no duplicate event; Remove in DeactivateEffect works the same way.
            if(activeEffects.Add(effect))
            {
                EffectActivated?.Invoke(this, new EffectEventArgs(effect));
            }
        }

        private void DeactivateEffect(EffectType effect)
        {
            if(activeEffects.Remove(effect))
            {
                EffectDeactivated?.Invoke(this, new EffectEventArgs(effect));
            }
        }
    }
}
