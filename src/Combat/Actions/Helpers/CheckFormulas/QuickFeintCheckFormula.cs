/*
 * Scores a character by the mean of Awareness and Quickness; the 2f divisor keeps the fraction, so
 * 7 and 4 give 5.5.
 */
using System;
using Vellezo.Rlcs.Characters;
using UnityEngine;

#pragma warning disable 649
namespace Vellezo.Rlcs.Combat.Actions.Helpers.CheckFormulas
{
    public class QuickFeintCheckFormula : CheckFormula
    {
        public override Func<ICharacter, float> Formula => c => (c.Attributes.Awareness + c.Attributes.Quickness) / 2f;
    }
}
