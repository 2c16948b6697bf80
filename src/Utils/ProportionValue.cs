/*
 * Pairs a value with a relative weight and picks one pair at random in proportion to the weights.
 * ChooseByRandom sums the weights, rolls a float between 0 and that sum through the supplied
 * generator, then walks the pairs in order, subtracting each weight until the roll fits.
 */
using System;
using System.Linq;
using Vellezo.Rlcs.Rng;

namespace Vellezo.Rlcs.Utils {

    public class ProportionValue<T> {
        public float Proportion {
            get; set;
        }

        public T Value {
            get; set;
        }
    }

    public static class ProportionValue {

        public static ProportionValue<T> Create<T>(float proportion, T value) {
            return new ProportionValue<T>() {
                Proportion = proportion,
                Value = value
            };
        }

        public static ProportionValue<T> ChooseByRandom<T>(this System.Collections.Generic.IEnumerable<ProportionValue<T>> collection, IRandom random) {
            // When all weights total zero there is nothing to choose, so null is returned. The
            // collection is enumerated up to three times here and below.
            if (collection.Sum(item => item.Proportion) == 0)
                return null;

            float rolled = random.RollInterval(0, collection.Sum(item => item.Proportion));

            // For example, with weights 1 and 3 (sum 4) and a roll of 2.5: 2.5 > 1, so the roll
            // drops to 1.5, which is ≤ 3, and the second item is returned.
            foreach (ProportionValue<T> item in collection) {
                if (rolled <= item.Proportion)
                    return item;

                rolled -= item.Proportion;
            }
            // This is reached only if the roll is still above zero after every weight has been
            // subtracted.
            throw new IndexOutOfRangeException("Proportion Value selection out of loop");
        }
    }
}
