/*
 * Serializable pair of a Decoration and the RankRequirement a character's rank must satisfy, which
 * ArmillaConcession checks when picking an armilla.
 */
using Vellezo.Rlcs.Lull.Happenings;
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Decorations
{
    [Serializable]
    public class Armilla
    {
        [SerializeField] private Decoration armillaType;
        [SerializeField] private RankRequirement rankRequirement;

        public Decoration ArmillaType { get => armillaType; }

        public RankRequirement RankRequirement { get => rankRequirement; }
    }
}
