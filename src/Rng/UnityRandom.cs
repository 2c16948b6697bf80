/*
 * Implements the random interface with UnityEngine.Random.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Rng {
    public class UnityRandom : IRandom {
        public bool Roll(float p) {
            // Unity's float Range can return exactly 0.0, which would pass the "<= 0" test. This
            // early return makes p = 0 never succeed.
            if (p == 0) {
                return false;
            }

            return Random.Range(0.0f, 1.0f) <= p;
        }

        public int RollInterval(int min, int max) {
            // Unity's int Range excludes its upper bound, so max + 1 makes max reachable. For
            // example, RollInterval(1, 6) returns 1 to 6.
            return Random.Range(min, max + 1);
        }

        public float RollInterval(float min, float max) {
            return Random.Range(min, max);
        }

        public bool RollOneToN(int n) {
            // This rolls 1..n inclusive and succeeds only on n, a 1-in-n chance. For n = 1 it
            // always succeeds.
            int rolled = Random.Range(1, n + 1);
            if (rolled == n)
                return true;
            return false;
        }
    }
}
