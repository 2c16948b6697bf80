/*
 * Runs and scores training for one skill, chosen by a delegate over the skill set. The training
 * coefficient is the focus coefficient multiplied by the enhancement coefficient, both read again
 * on every call. For example, focus 1.2 with enhancement 1.5 gives 1.8. TrainingDifficulty uses
 * the skill value and that coefficient to decide success or report the chance.
 */
using Vellezo.Rlcs.Characters.Skills;
using Vellezo.Rlcs.Characters.Training;
using Vellezo.Rlcs.Rng;
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Lull.Exercise.Executors
{
    class SkillExerciseExecutor : IExerciseExecutor
    {
        private TrainingDifficulty trainingDifficulty;
        private ISkillSet skills;
        private Func<ISkillSet, int> skillValueRetriever;
        private ITrainingFocusReader trainingFocusReader;
        private ITrainingEnhancer trainingEnhancer;

        public SkillExerciseExecutor(TrainingDifficulty trainingDifficulty, ISkillSet skills, Func<ISkillSet, int> skillValueRetriever, ITrainingFocusReader trainingFocusReader, ITrainingEnhancer trainingEnhancer)
        {
            this.trainingDifficulty = trainingDifficulty;
            this.skills = skills;
            this.skillValueRetriever = skillValueRetriever;
            this.trainingFocusReader = trainingFocusReader;
            this.trainingEnhancer = trainingEnhancer;
        }

        public bool Execute(IRandom random)
        {
            // The roll draws from RandomLocator.RandomGenerator, and the random argument is not
            // used.
            return trainingDifficulty.ExecuteTraining(skillValueRetriever.Invoke(skills), trainingFocusReader.GetFocusCoefficient() * trainingEnhancer.EnhancementCoefficient(), RandomLocator.RandomGenerator);
        }

        public float SuccessChance()
        {
            return trainingDifficulty.SuccessChance(skillValueRetriever.Invoke(skills), trainingFocusReader.GetFocusCoefficient() * trainingEnhancer.EnhancementCoefficient());
        }
    }
}
