/*
 * Serializable data for one rank, stored in RanksData and found by its level; PlayerRank reads
 * score, name key, description, superior, pay multiplier and rotation handler from it.
 */
using System;
using UnityEngine;
using Vellezo.Rlcs.Combat.Rotation;

namespace Vellezo.Rlcs.Characters.Ranks
{
    [Serializable]
    public class Rank
    {
        /// <summary>
        /// RanksData looks ranks up by this value, so with duplicate levels only the first in the
        /// array is found.
        /// </summary>
        [SerializeField]
        private int level;

        [SerializeField][Tooltip("The Player will gain this score for reaching the rank")]
        private int score;

        [SerializeField]
        private string name;

        [SerializeField]
        private string description;

        [SerializeField][Tooltip("Superior name. This is not the direct superior, but the superior used in Opinions.")]
        private string superiorName;

        [SerializeField][Range(1,4)]
        private float payMultiplier;

        [SerializeField][Tooltip("Rotations work differently for some ranks. This is the handler that will manage them")]
        private RotationHandler rotationHandler;

        [SerializeField][Tooltip("Whether allies must be spawned again on combat rotation")]
        private bool replaceAlliesOnRotation;

        public int Level { get => level; }
        public int Score { get => score; }
        public string Name { get => name; }
        public string Description { get => description; }
        public string SuperiorName { get => superiorName; }
        public float PayMultiplier { get => payMultiplier; }
        public IRotationHandler RotationHandler { get => rotationHandler; }

        /// <summary>
        /// The product is floored: basicPay 101 with payMultiplier 1.5 gives 151.5, returned as
        /// 151.
        /// </summary>
        public int GetPay(int basicPay)
        {
            return Mathf.FloorToInt(basicPay * payMultiplier);
        }
    }
}
