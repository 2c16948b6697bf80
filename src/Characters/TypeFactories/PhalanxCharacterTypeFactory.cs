/*
 * Character-type factory for phalanx characters. It exposes its serialized PhalanxBodyType as the
 * body. Like the quadruped factory, it returns null-object cover and penalty implementations, so
 * equipment has no effect.
 */
using UnityEngine;
using Vellezo.Rlcs.Characters.Anatomy;
using Vellezo.Rlcs.Inventory;
using Vellezo.Rlcs.Inventory.Penalties;

namespace Vellezo.Rlcs.Characters.TypeFactories
{
    [CreateAssetMenu(fileName="PhalanxCharTypeFactory", menuName = "Rlcs/Character/Anatomy/TypeFactory/Phalanx")]
    public class PhalanxCharacterTypeFactory : CharacterTypeFactory
    {
        [SerializeField] private PhalanxBodyType body;
        public override IBody Body => body;
        

        /// <summary>
        /// The inventory is ignored, so there is no cover from equipment.
        /// </summary>
        public override ICoverCalculator MakeCoverCalculator(CharInventory inventory)
        {
            return new NullCoverCalculator();
        }
        
        /// <summary>
        /// The inventory is ignored, so no equipment penalties apply.
        /// </summary>
        public override IEqPenaltyApplier MakeEqPenaltyApplier(CharInventory inventory)
        {
            return new NullEqPenaltyApplier();
        }

        private void OnValidate()
        {
        }
    }
}
