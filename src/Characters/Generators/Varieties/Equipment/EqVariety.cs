/*
 * Base for assets that may replace an equipment slot with a random item: a subclass supplies
 * weighted candidates and builds the concrete item. OverrideEqSlot rolls against overrideChance,
 * then chooses from a freshly populated list.
 */
using System.Collections.Generic;
using Vellezo.Rlcs.Equipment;
using Vellezo.Rlcs.Rng;
using Vellezo.Rlcs.Utils;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Generators.Varieties.Equipment
{
    public abstract class EqVariety<TSpecific, TConcrete> : ScriptableObject
        where TConcrete : IItem
    {
        [SerializeField, Range(0, 1)]
        private float overrideChance;
        
        protected abstract List<ProportionValue<TSpecific>> PopulateProportion();
        protected abstract TConcrete CreateItem(TSpecific chosenItem);

        public TConcrete OverrideEqSlot()
        {
            var random = RandomLocator.RandomGenerator;
            if (random.Roll(overrideChance))
            {
                var chosen = ProportionValue.ChooseByRandom(PopulateProportion(), random);
                // Without a chosen entry no item is built.
                if (chosen != null)
                {
                    return CreateItem(chosen.Value);
                }
            }
            // When TConcrete is a reference type, this default is null.
            return default;
        }
    }
}
