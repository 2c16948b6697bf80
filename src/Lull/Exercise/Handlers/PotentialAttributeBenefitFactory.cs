/*
 * Builds a PotentialBenefit for one attribute, combining three objects: an executor that rolls the
 * workout, an improver that raises the attribute, and a message maker for the increase. The
 * player, difficulty and message template are fixed per factory. The caller's delegates choose
 * which attribute is read, raised and described.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Attributes;
using Vellezo.Rlcs.Characters.Workout;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Lull.Exercise.Executors;
using Vellezo.Rlcs.Lull.Exercise.Improvers;
using Vellezo.Rlcs.Lull.Exercise.MessageMakers;
using System;

namespace Vellezo.Rlcs.Lull.Exercise.Handlers
{
    public class PotentialAttributeBenefitFactory
    {
        private IPlayer player;
        private WorkoutDifficulty difficulty;
        private AttributeIncreaseMessage increaseMessage;

        public PotentialAttributeBenefitFactory(IPlayer player, WorkoutDifficulty difficulty, AttributeIncreaseMessage increaseMessage)
        {
            this.player = player;
            this.difficulty = difficulty;
            this.increaseMessage = increaseMessage;
        }

        public PotentialBenefit MakeBenefit(Func<IAttributeSet, int> valueRetriever,
            Func<InitialExercisableAttributes, int> startingValueRetriever,
            Action<IAttributeSet> valueImprover,
            Func<AttributeIncreaseMessage, Func<ILocalizer, string>> messageMaker)
        {
            var executor = new AttributeExerciseExecutor(difficulty, player,
                valueRetriever, startingValueRetriever);
            // The improver is bound to the player's attribute set as it is when the benefit is
            // made.
            IExerciseImprover improver = new AttributeExerciseImprover(player.Attributes, valueImprover);
            IImprovementMessageMaker messageMakerStrategy = new AttributeImprovementMessageMaker(increaseMessage, messageMaker);
            return new PotentialBenefit(executor, improver, messageMakerStrategy);
        }
    }
}
