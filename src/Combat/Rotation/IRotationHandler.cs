/*
 * Handles combat rotations: setup before the start given a rotation count, ending a rotation with
 * accept and refuse callbacks, moving to the next rotation, and whether allies must be replaced.
 */
using System;
using Vellezo.Rlcs.Characters;

namespace Vellezo.Rlcs.Combat.Rotation
{
    public interface IRotationHandler
    {
        bool MustReplaceAlliesOnRotation { get; }

        void PerformBeforeCombatStart(int combatRotations, IPlayer player);
        void PerformEndRotation(
            Action acceptRotationCallback, Action refuseRotationCallback, IPlayer player);
        void PerformNextRotation(IPlayer player);
    }
}
