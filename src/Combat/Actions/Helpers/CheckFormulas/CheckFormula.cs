/*
 * Base asset that supplies a per-character scoring function through Formula, which subclasses
 * implement.
 */
using System;
using Vellezo.Rlcs.Characters;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Actions.Helpers.CheckFormulas
{
    public abstract class CheckFormula : ScriptableObject, ICheckFormula
    {
        public abstract Func<ICharacter, float> Formula { get; }
    }
}
