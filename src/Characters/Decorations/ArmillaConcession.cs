using Vellezo.Rlcs.Characters.Relationships;
using System.Linq;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Decorations
{
    /// <summary>
    /// Makes a character select an appropriate Armilla based on their rank.
    /// </summary>
    public class ArmillaConcession : ScriptableObject
    {
        [SerializeField] private Armilla[] armillae;

        /// <summary>
        /// When no armilla shares the max decoration's id, the max decoration is returned as it is.
        /// Otherwise the first matching armilla whose rank requirement fits wins, in array order.
        /// </summary>
        public Decoration PickArmilla(int rank, Decoration maxDecoration)
        {
            if (!armillae.Any(a => (a.ArmillaType.DecorationId == maxDecoration.DecorationId)))
            {
                return maxDecoration;
            }

            var selected = armillae.Where(a => (a.ArmillaType.DecorationId == maxDecoration.DecorationId) && a.RankRequirement.IsSatisfied(rank)).FirstOrDefault();

            if (selected != null)
            {
                return selected.ArmillaType;
            }

            //If no armilla of the max decoration's type fits the rank, chooses the most valuable one that fits it
            selected = armillae.Where(a => a.RankRequirement.IsSatisfied(rank)).OrderByDescending(a => a.ArmillaType.Value).FirstOrDefault();
            // Falls back to the max decoration when no armilla fits the rank at all.
            return selected != null ? selected.ArmillaType : maxDecoration;
        }

        private void OnValidate()
        {
        }
    }
}
