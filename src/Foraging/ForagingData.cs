/*
 * Holds the running state of one foraging session (remaining time, gathered supplies, settlements
 * collected, ambush cooldown) next to the inspector settings that tune it, and raises events
 * whenever that state changes. The session's root object resets it at start, and other components
 * then report time spent, supplies added and ambushes through its public methods. Listeners use
 * the events to update the display and to end the session. Attribute values from the player's
 * IAttributeSet scale supply gains and collection time cost.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Attributes;
using Vellezo.Rlcs.Combat.Settings;
using Vellezo.Rlcs.Foraging.CustomEventArgs;
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Foraging
{
    /// <summary>
    /// Because this is a ScriptableObject asset, every component that references it shares one
    /// instance, and its runtime fields keep their values until Reset is called.
    /// </summary>
    public class ForagingData : ScriptableObject
    {
        [SerializeField]
        [Tooltip("Base max time to complete this foraging session")]
        private float maxTime;

        [SerializeField]
        [Tooltip("Supplies to gather in order to fullfil the requirements")]
        private float suppliesGoal;

        [SerializeField]
        [Tooltip("Max time cost of collecting supplies")]
        [Range(10f, 20f)]
        private float collectMaxCost;

        /// <summary>
        /// Counted in calls to DecreaseAmbushCooldown: after CooldownAfterAmbush,
        /// IsAmbushStillInCooldown stays true for this many calls.
        /// </summary>
        [SerializeField]
        [Tooltip("Cooldown after an ambush. Another ambush will not trigger until this numer of moves has happened")]
        private int ambushMaxCooldown;

        [Space(10)]
        [Header("Attributes influence")]
        [SerializeField]
        [Tooltip("Discount applied to collect cost for each point of intellect")]
        [Range(0.01f, 0.1f)]
        private float intCollectCostDiscount;

        [Tooltip("Percentage of resources added or removed from the collected quantity, based on the difference between the player's awareness and the average awareness")]
        [Range(0.001f, 0.02f)]
        [SerializeField]
        private float awaCollectInfluence;

        [Space(10)]
        [SerializeField]
        private CharacterLimitsSettings characterLimitsSettings;

        public event EventHandler SuppliesChanged;
        public event EventHandler SuppliesFull;
        public event EventHandler TimeChanged;
        public event EventHandler EffectiveMaxTimeChanged;
        public event EventHandler TimeOver;
        public event EventHandler<CollectRequestEventArgs> CollectRequest;

        /// <summary>
        /// These fields have no SerializeField attribute, so Unity does not save them with the
        /// asset. Reset sets them for each new session.
        /// </summary>
        private float effectiveMaxTime;
        private float remainingTime;
        private float gatheredSupplies;
        private int collectedSettlements;
        private int ambushCooldown;

        public float MaxTime { get { return maxTime; } }
        public float SuppliesGoal { get { return suppliesGoal; } }

        public float EffectiveMaxTime
        {
            get { return effectiveMaxTime; }
            // Raises EffectiveMaxTimeChanged on every assignment, even when the value does not
            // change.
            private set
            {
                effectiveMaxTime = value;
                EffectiveMaxTimeChanged?.Invoke(this, null);
            }
        }

        public float RemainingTime
        {
            get { return remainingTime; }
            // TimeOver is raised on every assignment at or below zero, not only when time first
            // crosses zero, so further ConsumeTime calls raise it again.
            private set
            {
                remainingTime = value;
                TimeChanged?.Invoke(this, null);
                if (remainingTime <= 0)
                {
                    TimeOver?.Invoke(this, null);
                }
            }
        }

        /// <summary>
        /// With suppliesGoal 100, performance counts as very poor while fewer than 50 supplies are
        /// gathered.
        /// </summary>
        public bool IsVeryPoorPerformance { get { return gatheredSupplies < suppliesGoal / 2; } }

        public float GatheredSupplies
        {
            get { return gatheredSupplies; }
            private set
            {
                // Assigning the current value returns early, so no events are raised.
                if (value == gatheredSupplies) { return; }

                gatheredSupplies = value;
                SuppliesChanged?.Invoke(this, null);

                // SuppliesFull is raised on every real change while the total is at or above the
                // goal, so it can fire more than once in a session.
                if (gatheredSupplies >= suppliesGoal)
                {
                    SuppliesFull?.Invoke(this, null);
                }
            }
        }

        public int CollectedSettlements
        {
            get { return collectedSettlements; }
            private set { collectedSettlements = value; }
        }

        public bool IsAmbushStillInCooldown { get { return ambushCooldown > 0; } }

        /// <summary>
        /// EffectiveMaxTime is set first because RemainingTime is copied from it. The ambush
        /// cooldown is written to its field directly, so clearing it raises no event.
        /// </summary>
        public void Reset(IPlayer player)
        {
            EffectiveMaxTime = MaxTime;
            RemainingTime = EffectiveMaxTime;
            // If supplies are already zero, the early return in the setter means SuppliesChanged
            // is not raised.
            GatheredSupplies = 0;
            CollectedSettlements = 0;
            ambushCooldown = 0;
        }

        public void AddSupplies(float supplies)
        {
            GatheredSupplies += supplies;
        }

        /// <summary>
        /// Scales the amount by the player's awareness relative to the average. For example,
        /// awareness 14, average 10 and influence 0.01 give a factor of 1 + 4 × 0.01 = 1.04, so 50
        /// becomes 52. Awareness below the average shrinks the amount the same way.
        /// </summary>
        public void AddSupplies(float supplies, IAttributeSet playerAttributes)
        {
            Debug.Log("Supplies before: " + supplies);
            var attrDiff = playerAttributes.Awareness - characterLimitsSettings.AverageValue;

            supplies *= 1 + (attrDiff * awaCollectInfluence);
            Debug.Log("Supplies after: " + supplies);
            AddSupplies(supplies);
        }

        /// <summary>
        /// Changes no state here. It only passes the requested percentage to CollectRequest
        /// subscribers, which do the actual collecting.
        /// </summary>
        public void RequestCollectFromCurrentTile(float percentage)
        {
            CollectRequest?.Invoke(this, new CollectRequestEventArgs(percentage));
        }

        public void ConsumeTime(float timeSpent)
        {
            RemainingTime -= timeSpent;
        }

        /// <summary>
        /// Intellect lowers the cost linearly and the result is not clamped. For example,
        /// collectMaxCost 15, intellect 20 and discount 0.05 give 15 − 1 = 14.
        /// </summary>
        public float GetCollectTimeCost(IAttributeSet playerAttributes)
        {
            return collectMaxCost - (playerAttributes.Intellect * intCollectCostDiscount);
        }

        public void CollectedFromSettlement()
        {
            CollectedSettlements++;
        }

        public void CooldownAfterAmbush()
        {
            ambushCooldown = ambushMaxCooldown;
        }

        /// <summary>
        /// Stops at zero, so extra calls when no ambush happened have no effect.
        /// </summary>
        public void DecreaseAmbushCooldown()
        {
            if (ambushCooldown <= 0) { return; }
            ambushCooldown--;
        }

        private void OnValidate()
        {

        }
    }
}
