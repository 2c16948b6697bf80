/*
 * Asset describing one body part: its name, its chance of being targeted, its health and fatigue
 * damage multipliers and the hotkey used to aim at it. The name also serves as the part's Id and
 * as its localization key. Fatigue damage is derived from health damage using the fatigue
 * multiplier.
 */
using System;
using UnityEngine;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Interface.UInput;

namespace Vellezo.Rlcs.Characters.Anatomy
{
    [CreateAssetMenu(fileName = "bp", menuName = "Rlcs/Character/Anatomy/BodyPart")]
    public class BodyPartType : ScriptableObject
    {
        [SerializeField] private string bodyPartName;
        [SerializeField][Range(0,2)] private float targetChance;
        [SerializeField][Range(0, 20)] private float damageMultiplier;
        [SerializeField][Tooltip("Adds to the victim's Fatigue the Health damage multiplied by this")]
        [Range(0, 20)] private float fatigueDamageMultiplier;
        [SerializeField][Tooltip("Hotkey used to aim at this body part in combat")]
        private Hotkey bodyPartHotkey;

        public string BodyPartName => bodyPartName;

        /// <summary>
        /// Id is the name itself, so cover calculators match parts by name and two assets with the
        /// same name count as the same part.
        /// </summary>
        public string Id => bodyPartName;
        
        public float TargetChance => targetChance;

        public float DamageMultiplier => damageMultiplier;

        public Hotkey BodyPartHotkey => bodyPartHotkey;

        public float FatigueDamageMultiplier => fatigueDamageMultiplier;
        
        /// <summary>
        /// Approximately is used so that a multiplier stored as a float near zero counts as having
        /// no fatigue damage.
        /// </summary>
        public bool HasFatigueDamage => !Mathf.Approximately(fatigueDamageMultiplier, 0);

        public string GetLocalizedBodyPartName(ILocalizer translator)
        {
            return translator.LocalizeKey(bodyPartName);
        }

        public int FatigueDamage(int healthDamage)
        {
            // The product is floored, e.g. 7 health damage with a 0.5 multiplier gives 3.5, which
            // becomes 3.
            return Mathf.FloorToInt(healthDamage * fatigueDamageMultiplier);
        }
        
        private void OnValidate()
        {
        }
    }
}
