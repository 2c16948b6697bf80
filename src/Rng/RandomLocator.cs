/*
 * Holds one process-wide random generator. It stays null until ProvideRandomGenerator is called,
 * and each call replaces the previous generator.
 */
namespace Vellezo.Rlcs.Rng {
    public static class RandomLocator {
        private static IRandom currentRandomGenerator;

        public static IRandom RandomGenerator {
            get { return currentRandomGenerator; }
        }

        public static void ProvideRandomGenerator(IRandom random) {
            currentRandomGenerator = random;
        }
    }
}
