/*
 * Serializable setting for one optional skill enhancement: the points it costs and the bonus the
 * skill starts with when the enhancement is selected.
 */
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Enhancement
{
    [Serializable]
    public class SkillEnhancementData
    {
        [Tooltip("Cost of the enhancement")]
        [SerializeField] private int cost;

        [Tooltip("Skill initial bonus if the enhancement is selected")]
        [SerializeField] private int bonus;

        public int Cost
        {
            get => cost;
        }

        public int Bonus
        {
            get => bonus;
        }
    }
}
