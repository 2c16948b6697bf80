/*
 * Runs a sparring session that can raise both the short sword and the shield skill, each rolled
 * separately, and dispatches the alert it produces. Awake builds one potential benefit per skill,
 * each with its own executor, improver and message maker, and hands them to a multi-exercise
 * handler together with one shared failure recorder. Each executor reads its focus coefficient
 * back from this component through a focus reader, which is why the class is also the sparring
 * focus source. The training enhancer ties the enhancement coefficient to Natural Swordsman for
 * the sword and to Shield Master for the shield.
 */
using System;
using System.Collections.Generic;
using Vellezo.Rlcs.Characters.Enhancement;
using Vellezo.Rlcs.Characters.Skills;
using Vellezo.Rlcs.Characters.Trackers;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Lull.Exercise;
using Vellezo.Rlcs.Lull.Exercise.Executors;
using Vellezo.Rlcs.Lull.Exercise.FailureRecorders;
using Vellezo.Rlcs.Lull.Exercise.Feedback;
using Vellezo.Rlcs.Lull.Exercise.Handlers;
using Vellezo.Rlcs.Lull.Exercise.Improvers;
using Vellezo.Rlcs.Lull.Exercise.MessageMakers;
using Vellezo.Rlcs.Management.Alerts;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Training
{
    /// <summary>
    /// Sparring: may raise the sword and the shield skills, each with its focus coefficient
    /// (sword sparring and shield sparring differ by their focus).
    /// </summary>
    internal class Sparring : MonoBehaviour, IExerciser, ISparringFocus
    {
        [SerializeField]
        private TrainingTextFeedback trainingMessages;
        [SerializeField]
        private ExerciseFeedbackMaker feedbackMaker;

        [Header("Difficulty")]
        [SerializeField]
        private TrainingDifficulty trainingDifficulty;
        [SerializeField]
        [Tooltip("Applied to the sword for Natural Swordsmen, to the shield for Shield Masters")]
        private TrainingEnhancementCoefficient enhancementCoefficient;

        [Header("Focus")]
        [SerializeField]
        [Tooltip("Success chance coefficient for the sword skill")]
        private float swordFocusCoefficient;
        [SerializeField]
        [Tooltip("Success chance coefficient for the shield skill")]
        private float shieldFocusCoefficient;

        private IExerciseHandler sparringHandler;

        public void Exercise()
        {
            // Depends on Awake having already built the handler.
            AlertDispatcher.Dispatch(sparringHandler.RunExercise(trainingMessages));
        }

        public float GetSwordFocusCoefficient()
        {
            return swordFocusCoefficient;
        }

        public float GetShieldFocusCoefficient()
        {
            return shieldFocusCoefficient;
        }

        private void Awake()
        {
            var player = PlayerLocator.GetPlayer();

            // Each benefit pairs a reader of the current skill value, used by the executor, with
            // an improver that adds one point to that same skill.
            var sparringBenefits = new List<PotentialBenefit>
            {
                MakeBenefit(player, (skills) => skills.ShortSword, (skills) => skills.ShortSword++,
                    new SwordSparringFocusReader(this), SkillEnhancementType.NaturalSwordsman, (m) => m.ComposeMessageShortSword),
                MakeBenefit(player, (skills) => skills.Shield, (skills) => skills.Shield++,
                    new ShieldSparringFocusReader(this), SkillEnhancementType.ShieldMaster, (m) => m.ComposeMessageShield)
            };

            // A single recorder serves both skills and records every failure as melee training.
            IExerciseFailureRecorder failureRecorder = new ExerciseFailureRecorder(player.ActivityTracker, ActivityType.MeleeTraining);

            sparringHandler = new MultiExerciseHandler(sparringBenefits, feedbackMaker, failureRecorder);
        }

        private PotentialBenefit MakeBenefit(IPlayer player, Func<ISkillSet, int> skillValueRetriever, Action<ISkillSet> skillImprover,
            ITrainingFocusReader focusReader, SkillEnhancementType enhancementType,
            Func<SkillIncreaseMessage, Func<ILocalizer, string>> messageMaker)
        {
            // Both benefits share this component's difficulty and enhancement coefficient. They
            // differ only in the skill, the focus reader, the enhancement type and the message.
            var executor = new SkillExerciseExecutor(trainingDifficulty, player.Skills, skillValueRetriever, focusReader,
                new TrainingEnhancer(enhancementCoefficient, player.PlayerEnhancement, enhancementType));

            return new PotentialBenefit(executor, new SkillExerciseImprover(player.Skills, skillImprover),
                new SkillImprovementMessageMaker(trainingMessages.IncreaseMessage, messageMaker));
        }

        private void OnValidate()
        {
        }
    }
}
