/*
 * Character-type factory for quadrupeds. It exposes its serialized QuadrupedBodyType asset as the
 * body. Cover and equipment penalties are disabled for this type, because both factory methods
 * return null-object implementations.
 */
using UnityEngine;
using Vellezo.Rlcs.Characters.Anatomy;
using Vellezo.Rlcs.Inventory;
using Vellezo.Rlcs.Inventory.Penalties;

namespace Vellezo.Rlcs.Characters.TypeFactories
{
    [CreateAssetMenu(fileName="QuadrupedCharTypeFactory", menuName = "Rlcs/Character/Anatomy/TypeFactory/Quadruped")]
    public class AnimalCharacterTypeFactory : CharacterTypeFactory
    {
        [SerializeField] private QuadrupedBodyType body;
        public override IBody Body => body;
        

        /// <summary>
        /// The inventory is ignored, so equipment gives this character type no cover.
        /// </summary>
        public override ICoverCalculator MakeCoverCalculator(CharInventory inventory)
        {
            return new NullCoverCalculator();
        }
        
        /// <summary>
        /// The inventory is ignored, so equipment imposes no penalties here.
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
