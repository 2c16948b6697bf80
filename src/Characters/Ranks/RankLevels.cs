/*
 * Integer rank levels from 0 for none through 5, so ranks can be compared numerically.
 */
namespace Vellezo.Rlcs.Characters.Ranks
{
    public static class RankLevels
    {
        public const int NONE = 0;
        public const int TESSERARIUS = 1;
        public const int OPTIO = 2;
        public const int CENTURIO_POSTERIOR = 3;
        public const int CENTURIO_PRIOR = 4;
        public const int CENTURIO_FIRST = 5;
    }
}
