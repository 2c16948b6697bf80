/*
 * Tracks a character's health, fatigue, mood, virtue, stance and attitude, clamping in each setter
 * and raising the matching event. Maximum health is taken from the attribute set's constitution
 * and resynchronised whenever ConstitutionChanged fires, keeping missing health constant. Fatigue
 * levels are measured in units of endurance. RestoreAll sets every stat to its starting value,
 * while OverrideStats loads saved values straight into the fields.
 */
using System;
using UnityEngine;
using Vellezo.Rlcs.Characters.Events;
using Vellezo.Rlcs.Characters.Attributes;
using Vellezo.Rlcs.Management.Persistence.Data;

namespace Vellezo.Rlcs.Characters.Stats
{
    /// <summary>
    /// Per-character data related to stats.
    /// Contains all possible event hooks to stats' changes.
    /// Adheres to observable pattern, Observers need to be subscribed to the relevant events.
    ///     Fatigue does not notify about context of change, future public member MAY be added to enrich this information.
    /// </summary>
    public class StatSet
    {
        #region consts
        public const int MinMood = 0;
        public const int MaxMood = 100;

        public const int MinVirtue = -100;
        public const int MaxVirtue = 100;

        public const int MinFatigue = 0;
        public const int MaxFatigueLevel = 3;

        public const int MinHealth = 0;

        public const float MinStance = 0f;
        public const float MaxStance = 1f;

        public const float MinAttitude = -0.5f;
        public const float MaxAttitude = 0.5f;

        public const float DangerousHealth = 0.2f;
        public const float SeriouslyWounded = 0.5f;
        #endregion

        #region fields
        private int health;
        private int maxHealth;
        private int fatigue;
        private int mood;
        private int virtue;
        private float stance;
        private float attitude;

        /// <summary>
        /// Upper limit for Stance. A float defaults to 0, so RestoreAll resets it to 1 before
        /// assigning Stance.
        /// </summary>
        private float stanceCap;
        private IAttributeSet attributes;

        #endregion

        #region Events
        public event EventHandler Lost;
        public event EventHandler DangerousHealthReached;
        public event EventHandler<int> HealthChanged;
        public event EventHandler<ValueChangeEventArgs<int>> MoodChanged;
        public event EventHandler<float> StanceChanged;
        public event EventHandler FatigueChanged;
        public event EventHandler AttitudeChanged;
        #endregion

        public StatSet(IAttributeSet attributes, StatsDataInitializer statsInit)
        {
            this.attributes = attributes;
            RestoreAll(statsInit);

            attributes.ConstitutionChanged += Attributes_ConstitutionChanged;
        }

        public int MaxHealth { get => maxHealth; private set => maxHealth = value; }

        #region properties
        public int Health
        {
            get => health;
            set
            {
                // HealthChanged carries the requested change, taken before the cap: healing 30 at
                // 45 of 50 reports 30, though health rises by only 5. There is no lower bound, so
                // health can drop below 0.
                int delta = value - health;
                health = Mathf.Min(value, MaxHealth);
                HealthChanged?.Invoke(this, delta);
                // Lost is raised on every assignment that leaves health at or below 0, not only
                // the first. If MaxHealth is 0, health is capped at 0, so the ratio division below
                // is never reached.
                if (health <= 0)
                {
                    Lost?.Invoke(this, null);
                    return;
                }
                // Example: with MaxHealth 50, health 9 gives 0.18 and raises the event, while
                // health 10 gives exactly 0.2 and does not.
                if((float)Health / (float)MaxHealth < DangerousHealth)
                {
                    DangerousHealthReached?.Invoke(this, null);
                    return;
                }
            }
        }

        public int Fatigue
        {
            get => fatigue;
            set
            {
                // Only the lower bound applies: fatigue has no maximum, and FatigueChanged fires
                // even when the value is unchanged.
                fatigue = Mathf.Max(value, MinFatigue);
                FatigueChanged?.Invoke(this, null);
            }
        }

        public int Mood
        {
            get => mood;
            set
            {
                // The check compares the request before clamping. Mood 95 set to 110 becomes 100,
                // and the event carries 15 requested and 5 applied.
                if (value == mood) return;

                int previousMood = mood;

                mood = Mathf.Clamp(value, MinMood, MaxMood);

                MoodChanged?.Invoke(this, new ValueChangeEventArgs<int>(value - previousMood, mood - previousMood));
            }
        }

        public int Virtue { get => virtue; set => virtue = Mathf.Clamp(value, MinVirtue, MaxVirtue); }

        public float Stance
        {
            get => stance;
            set
            {
                float previousStance = stance;

                // The cap comes from stanceCap, not MaxStance, and the result is rounded to three
                // decimals. The event argument is the unclamped, unrounded request, so 0.9 set to
                // 1.25 with a cap of 1 stores 1 and reports 0.35.
                stance = Mathf.Clamp(value, MinStance, stanceCap);
                stance = Mathf.Round(stance * 1000f) / 1000f;

                StanceChanged?.Invoke(this, value - previousStance);
            }
        }

        public float Attitude
        {
            get => attitude;
            set
            {
                attitude = Mathf.Clamp(value, MinAttitude, MaxAttitude);

                AttitudeChanged?.Invoke(this, null);
            }
        }

        public bool IsWounded
        {
            get
            {
                return Health < MaxHealth;
            }
        }

        public bool IsSeriouslyWounded
        {
            get
            {
                // Example: MaxHealth 45 gives a limit of 22.5, so health 22 counts as seriously
                // wounded and 23 does not.
                return Health < MaxHealth * SeriouslyWounded;
            }
        }
        #endregion

        #region stat functions
        public void RestoreAll(StatsDataInitializer statsInit)
        {
            Mood = statsInit.Mood;
            Virtue = statsInit.Virtue;

            // MaxHealth must be set before Health, because the Health setter caps at MaxHealth.
            // Likewise the cap is reset before Stance = 1 so the stance is not clamped to an older
            // or zero cap.
            MaxHealth = attributes.Constitution;
            Health = MaxHealth;

            Fatigue = 0;
            ResetStanceCap();
            Stance = 1;
            ResetAttitude();
        }

        public void OverrideStats(SavedStats savedStats)
        {
            // Writes the backing fields directly, bypassing clamps, the MaxHealth cap and all
            // events. MaxHealth, stance and attitude are left as they are.
            mood = savedStats.Mood;
            virtue = savedStats.Virtue;
            fatigue = savedStats.Fatigue;
            health = savedStats.Health;
        }

        public int GetFatigueLevel()
        {
            // Uses integer division by endurance, capped at 3. Endurance 20 with fatigue 45 gives
            // level 2, and fatigue 90 gives 4, reported as 3. Endurance must be non-zero.
            return Mathf.Min(Fatigue / GetFatigueLevelSize(), MaxFatigueLevel);
        }

        public int GetFatigueLevelSize()
        {
            return attributes.Endurance;
        }

        public float GetStanceCoefficient(float lowerBound)
        {
            // Squares stance before interpolating: a lower bound of 0.6 and stance 0.5 give 0.6 +
            // 0.4 × 0.25 = 0.7, and full stance gives 1.
            return Mathf.Lerp(lowerBound, 1, Mathf.Pow(Stance, 2));
        }

        public void ResetAttitude()
        {
            Attitude = 0;
        }

        public void Heal()
        {
            Health = MaxHealth;
        }

        public void RecoverHealthAfterBattle(float recoveryCoefficient)
        {
            // Recovery is a share of constitution, floored and then capped by the Health setter:
            // constitution 40 with coefficient 0.25 adds 10.
            Health = Health + Mathf.FloorToInt(attributes.Constitution * recoveryCoefficient);
        }

        public void Kill()
        {
            Health = 0;
        }

        public void FullRest()
        {
            Fatigue = 0;
        }

        public void ChangeStanceCap(float newCap)
        {
            stanceCap = newCap;
        }

        public void ResetStanceCap()
        {
            stanceCap = 1;
        }

        /// <summary>
        /// Check if a character reached full stance.
        /// If datatype uses floats, additional error checking for float value needed(i.e. approximating Mathf.Approximately).
        /// </summary>
        public bool IsAtCapStance()
        {
            return Mathf.Approximately(Stance, stanceCap);

        }
        #endregion

        #region event handlers
        private void Attributes_ConstitutionChanged(object sender, EventArgs e)
        {
            // Keeps the missing amount constant: MaxHealth 40, health 30 and constitution rising
            // to 50 gives health 40. A new constitution no greater than the missing amount leaves
            // health at or below 0 and raises Lost.
            int delta = MaxHealth - Health;
            MaxHealth = attributes.Constitution;
            Health = maxHealth - delta;
        }
        #endregion
    }
}
