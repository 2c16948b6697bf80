/*
 * String constants for acies values; PlayerRank.ResetRank assigns HASTATI.
 */
namespace Vellezo.Rlcs.Characters.Ranks
{
    public class TriplexAcies
    {
        public const string HASTATI = "Hastati";
        public const string PRINCIPES = "Principes";
        public const string TRIARII = "Triarii";
    }
}
