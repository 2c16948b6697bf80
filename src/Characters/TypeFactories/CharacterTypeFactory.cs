/*
 * Asset base for character types. Each subclass provides a body and builds a cover calculator and
 * an equipment penalty applier bound to one character's inventory.
 */
using Vellezo.Rlcs.Characters.Anatomy;
using Vellezo.Rlcs.Inventory;
using Vellezo.Rlcs.Inventory.Penalties;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.TypeFactories
{
    public abstract class CharacterTypeFactory : ScriptableObject
    {
        public abstract IBody Body { get; }
        public abstract IEqPenaltyApplier MakeEqPenaltyApplier(CharInventory inventory);
        public abstract ICoverCalculator MakeCoverCalculator(CharInventory inventory);
    }
}
