using Vellezo.Rlcs.Characters.Enhancement;

namespace Vellezo.Rlcs.Characters.Training
{
    /// <summary>
    /// Returns an enhancement coefficient
    /// </summary>
    public class TrainingEnhancer : ITrainingEnhancer
    {
        private TrainingEnhancementCoefficient enhancementCoefficient;
        private SkillEnhancementType enhancementType;
        private PlayerEnhancement playerEnhancement;

        /// <summary>
        /// Initializes the class.
        /// </summary>
        /// <param name="enhancementCoefficient">The enhancement coefficient to apply</param>
        /// <param name="playerEnhancement">The enhancement descriptor for the current player</param>
        /// <param name="enhancementType">The specific enhancement to check before applying the coefficient</param>
        public TrainingEnhancer(TrainingEnhancementCoefficient enhancementCoefficient, PlayerEnhancement playerEnhancement, SkillEnhancementType enhancementType)
        {
            this.enhancementCoefficient = enhancementCoefficient;
            this.playerEnhancement = playerEnhancement;
            this.enhancementType = enhancementType;
        }

        /// <summary>
        /// Returns the character enhancement coefficient according to the current character.
        /// </summary>
        public float EnhancementCoefficient()
        {
            // Each instance checks a single enhancement type. The coefficient applies only when
            // that type matches and the player also has the corresponding enhancement.
            if (enhancementType == SkillEnhancementType.NaturalSwordsman && playerEnhancement.NaturalSwordsman)
                return enhancementCoefficient.Coefficient;

            if (enhancementType == SkillEnhancementType.ShieldMaster && playerEnhancement.ShieldMaster)
                return enhancementCoefficient.Coefficient;

            // 1 is the neutral multiplier. For example, with a coefficient of 1.5 and
            // NaturalSwordsman owned, the result is 1.5; otherwise it is 1. Every other
            // enhancement type always returns 1.
            return 1;
        }
    }
}
