/*
 * A serializable pair of training settings: a maximum trainable value and a success chance, which
 * the Inspector range keeps between 0 and 1.
 */
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Training
{
    /// <summary>
    /// Base value for training parameters.
    /// </summary>
    [Serializable]
    public class TrainingValueBase
    {
        [SerializeField]
        private int maxTrainableValue;
        [SerializeField]
        [Range(0, 1f)]
        private float successChance;

        public int MaxTrainableValue => maxTrainableValue;
        public float SuccessChance => successChance;
    }
}
