/*
 * Sets the player's new superior opinion by starting from the current superior score minus a fixed
 * reduction and adjusting it by the comrades' and commander's scores. The tuning values are
 * serialized fields, and the result overwrites Superior.Score in place.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Ranks.Promotion
{
    public class TribunesDifferentOpinionHolder : DifferentOpinionHolder
    {
        [SerializeField, Tooltip("Above this value, comrades' opinion will increase the tribunes new opinion"), Range(0, 100)]
        int comradesPositiveThreshold = default;

        [SerializeField, Tooltip("When comrades' opinion is added/removed to the tribunes' new opinion, this is by how much it's divided")]
        int comradesOpinionDivisor = default;
        [SerializeField, Tooltip("When the commmander's opinion is added/removed to the tribunes' new opinion, this is by how much it's divided")]
        int commanderOpinionDivisor = default;

        [SerializeField, Tooltip("The tribunes' opinion will remove this value from the old centurion's opinion to make its starting value")]
        int reduction = default;

        /// <summary>
        /// Comrades at or above the threshold add their excess divided; scores from 0 to below the
        /// threshold add nothing; negative scores subtract. Example: superior 60, reduction 10,
        /// threshold 50, comrades 80, divisor 10, commander 25, divisor 5 gives 50 + 3 + 5 = 58.
        /// Integer division truncates toward zero, so comrades at -25 give -2. Both divisors must
        /// be non-zero.
        /// </summary>
        public override void AlterOpinion(Relationships.Opinions playerOpinions)
        {
            int tribunesStartOpinion = playerOpinions.Superior.Score;
            tribunesStartOpinion -= reduction;

            int comradesOpinion = playerOpinions.Comrades.Score;
            if (comradesOpinion >= comradesPositiveThreshold)
            {
                tribunesStartOpinion += (comradesOpinion - comradesPositiveThreshold) / comradesOpinionDivisor;
            }
            else if(comradesOpinion < 0)
            {
                tribunesStartOpinion += comradesOpinion / comradesOpinionDivisor;
            }

            int commandersOpinion = playerOpinions.Commander.Score;
            tribunesStartOpinion += commandersOpinion / commanderOpinionDivisor;

            playerOpinions.Superior.Score = tribunesStartOpinion;
        }
        protected override void OnValidate()
        {
        }
    }
}
