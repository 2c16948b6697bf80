/*
 * Decides whether an ambush happens and, if so, plays one from its set. Both steps use the shared
 * random generator from RandomLocator.
 */
using UnityEngine;

using Vellezo.Rlcs.Rng;
using static Vellezo.Rlcs.Rng.RandomLocator;

namespace Vellezo.Rlcs.Foraging.Ambushes
{
    public class AmbushPicker
    {
        AmbushSet ambushSet;

        public AmbushPicker (AmbushSet ambushSet)
        {
            this.ambushSet = ambushSet;
        }

        public bool CheckAmbush (float risk)
        {
            // Zero or negative risk returns false without drawing from the generator.
            if (risk <= 0)
            {
                return false;
            }

            return RandomGenerator.Roll (risk);
        }

        public void PlayAmbush ()
        {
            ambushSet.PlayAmbush (RandomGenerator);
        }
    }
}
