/*
 * Returns one element of an array at random, or null for a null or empty array. The index is
 * rolled over the inclusive range 0 to Length - 1.
 */
using Vellezo.Rlcs.Rng;

namespace Vellezo.Rlcs.Utils {
    public static class RandomPicker {

        public static T PickOne<T>(T[] elements, IRandom random) where T : class {
            if (elements == null || elements.Length == 0)
                return null;
            return elements[random.RollInterval(0, elements.Length - 1)];
        }
    }
}
