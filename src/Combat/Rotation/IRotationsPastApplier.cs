/*
 * Applies the past effects of earlier rotations to enemies, given the rotation number, a fraction
 * and a random source. At each rotation end it records the enemies still alive and whether there
 * was a fallback.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Rng;
using System.Collections.Generic;


namespace Vellezo.Rlcs.Combat.Rotation
{
    public interface IRotationsPastApplier
    {
        void ApplyPastForNewRotation(ICollection<ICharacter> enemies, int rotation, float rotationFraction,
            IRandom random);

        void MemoAtRotationEnd(ICollection<ICharacter> enemiesAlive, bool fallBack);
    }
}
