/*
 * Immutable record of one opponent's display name, their weapon reach and how that reach compares
 * with the current fighter's. OpponentReachFactory builds it and OpponentReachRow displays it.
 */
namespace Vellezo.Rlcs.Combat.Fighters.Details.Reach
{
    public class OpponentReach
    {
        private string opponentName;
        private int reach;
        private ReachComparison reachComparison;

        public OpponentReach(string opponentName, int reach, ReachComparison reachComparison)
        {
            this.opponentName = opponentName;
            this.reach = reach;
            this.reachComparison = reachComparison;
        }

        public string OpponentName { get => opponentName; }

        public int Reach { get => reach; }

        public ReachComparison ReachComparison { get => reachComparison; }
    }
}
