/*
 * Character-type factory for humanoids and the only one shown that builds real cover and penalty
 * logic. Both builders take the character's inventory, and the cover calculator also uses the
 * serialized body.
 */
using UnityEngine;
using Vellezo.Rlcs.Characters.Anatomy;
using Vellezo.Rlcs.Inventory;
using Vellezo.Rlcs.Inventory.Penalties;

namespace Vellezo.Rlcs.Characters.TypeFactories
{
    [CreateAssetMenu(fileName="HumanoidCharTypeFactory", menuName = "Rlcs/Character/Anatomy/TypeFactory/Humanoid")]
    public class HumanCharacterTypeFactory : CharacterTypeFactory
    {
        [SerializeField] private HumanoidBodyType body;
        public override IBody Body => body;

        /// <summary>
        /// A new calculator is built on each call and bound to both this asset's body and the given
        /// inventory.
        /// </summary>
        public override ICoverCalculator MakeCoverCalculator(CharInventory inventory)
        {
            return new HumanoidCoverCalculator(body, inventory);
        }

        /// <summary>
        /// The penalty applier depends only on the inventory, not on the body.
        /// </summary>
        public override IEqPenaltyApplier MakeEqPenaltyApplier(CharInventory inventory)
        {
            return new HumanoidEqPenaltyApplier(inventory);
        }

        private void OnValidate()
        {
        }
    }
}
