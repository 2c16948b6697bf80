/*
 * Default skill set that stores all seven skill values exactly as given, with no clamping. Only
 * ShortSword and Shield assignments raise events; the other skills change silently. Values come
 * from an ISkillsInitializer at construction and again on OverrideSkills, and WeaponSkill reads
 * them back by type through SkillTypeMatcher.
 */
using System;
using UnityEngine;
using Vellezo.Rlcs.Characters.Events;
using Vellezo.Rlcs.Characters.Generators.Varieties;
using Vellezo.Rlcs.Management.Persistence.Data;

namespace Vellezo.Rlcs.Characters.Skills {
    /// <summary>
    /// DEFAULT skill set for character. Holds values for all skills.
    /// Adheres to an observable pattern, observers need to be properly subscribed to events.
    /// Intended to be boxed into a decorator onto which any further special rules or tiering can be applied.
    /// </summary>
    public class SkillSet : ISkillSet
    {
        private int shortSword;
        private int longSword;
        private int polearm;
        private int axeMace;
        private int javelin;
        private int shield;
        private int unarmed;

        public event EventHandler ShortSwordSkillChanged;
        public event EventHandler ShieldSkillChanged;

        /// <summary>
        /// Init runs before any caller can subscribe, so the events it raises here reach no
        /// handlers.
        /// </summary>
        public SkillSet(ISkillsInitializer initializer)
        {
            Init(initializer);
        }

        /// <summary>
        /// The event fires on every assignment, even when the value does not change, and it passes
        /// null EventArgs.
        /// </summary>
        public int ShortSword { get => shortSword; 
            set { 
                shortSword = value;
                ShortSwordSkillChanged?.Invoke(this, null);
            }
        }

        public int LongSword { get => longSword;
            set {
                longSword = value;
            } 
        }

        public int Polearm { get => polearm;
            set {
                polearm = value;
            } 
        }
        public int AxeMace { get => axeMace;
            set {
                axeMace = value;
            }
        }
        public int Javelin 
        { 
            get => javelin; 
            set => javelin = value; 
        }

        public int Shield { get => shield; 
            set 
            {
                shield = value;
                ShieldSkillChanged?.Invoke(this, null);
            } 
        }

        public int Unarmed { get => unarmed;
            set {
                unarmed = value;
            }
        }

        /// <summary>
        /// Reassigns every skill through the setters, so ShortSwordSkillChanged and
        /// ShieldSkillChanged are each raised once, even when the new values equal the old ones.
        /// </summary>
        public void OverrideSkills(ISkillsInitializer newSkills)
        {
            Init(newSkills);
        }

        /// <summary>
        /// WeaponSkillType.None returns Unarmed; any unlisted type throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public int WeaponSkill(WeaponSkillType skillType)
        {
            return SkillTypeMatcher.SkillValue(this, skillType);
        }

        private void Init(ISkillsInitializer initializer)
        {
            ShortSword = initializer.ShortSword;
            LongSword = initializer.LongSword;
            Polearm = initializer.Polearm;
            AxeMace = initializer.AxeMace;
            Javelin = initializer.Javelin;
            Shield = initializer.Shield;
            Unarmed = initializer.Unarmed;
        }
    }
}
