/*
 * Holds the four score parts of a finished game, each set once in the constructor because the
 * setters are private; the type adds no total, so callers sum the parts themselves.
 */
namespace Vellezo.Rlcs.GameOver.Points
{
    /// <summary>
    /// Score components of a game that is over.
    /// </summary>
    public class EndGameScore
    {
        public EndGameScore(int vanquishedScore, int decorationsScore, int rankScore, int retirementScore)
        {
            VanquishedScore = vanquishedScore;
            DecorationsScore = decorationsScore;
            RankScore = rankScore;
            RetirementScore = retirementScore;
        }

        public int VanquishedScore { get; private set; }
        public int DecorationsScore { get; private set; }
        public int RankScore { get; private set; }
        public int RetirementScore { get; private set; }
    }
}
