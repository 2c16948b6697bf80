/*
 * Exposes a Lua function named Learn to the Dialogue System while this component is enabled. Learn
 * builds three candidate improvements (Charisma, Awareness, Intellect) from one factory bound to
 * the current player, the configured difficulty and the increase message. It runs them together
 * through a multi-exercise handler and turns each non-empty result string into a narration notice.
 */
using PixelCrushers.DialogueSystem;
using UnityEngine;
using Vellezo.Rlcs.Characters.Workout;
using Vellezo.Rlcs.Lull.Exercise.Handlers;
using Vellezo.Rlcs.Lull.Exercise.Feedback;
using Vellezo.Rlcs.Lull.Exercise.FailureRecorders;
using System.Collections.Generic;

namespace Vellezo.Rlcs.Characters.LuaFunctions
{
    public class LuaAttributesImprovements : LuaPlayerFunctions
    {
        [SerializeField]
        WourkoutTextFeedback learningMessages = default;

        [Header("Difficulty")]
        [SerializeField]
        WorkoutDifficulty learnDifficulty = default;

        void OnEnable()
        {
            // Registering under nameof(Learn) keeps the Lua name matched to the method, and
            // OnDisable removes it so dialogue cannot reach a disabled component.
            Lua.RegisterFunction(nameof(Learn), this, SymbolExtensions.GetMethodInfo(() => Learn()));
        }
        void OnDisable()
        {
            Lua.UnregisterFunction(nameof(Learn));
        }

        void Learn()
        {
            List<PotentialBenefit> benefits = new List<PotentialBenefit>();
            IPlayer player = PlayerLocator.GetPlayer();

            PotentialAttributeBenefitFactory benef = new PotentialAttributeBenefitFactory(player, learnDifficulty, learningMessages.IncreaseMessage);

            // Each call passes a reader of the current value, a reader of the initial value, the
            // increase to apply, and the message composer to use.
            benefits.Add(benef.MakeBenefit(attributes => attributes.Charisma, initialAttrs => initialAttrs.Charisma, attributes => attributes.Charisma++
                , m => m.ComposeMessageCharisma));
            // Awareness reads AwarenessPlain but raises it through ImproveAwareness(1) rather than
            // a direct increment.
            benefits.Add(benef.MakeBenefit(attributes => attributes.AwarenessPlain, initialAttrs => initialAttrs.Awareness, attributes => attributes.ImproveAwareness(1)
                , m => m.ComposeMessageAwareness));
            benefits.Add(benef.MakeBenefit(attributes => attributes.Intellect, initialAttrs => initialAttrs.Intellect, attributes => attributes.Intellect++
                , m => m.ComposeMessageIntellect));

            IExerciseHandler handler = new MultiExerciseHandler(benefits, new NullExerciseFeedbackMaker(), new NullExerciseFailureRecorder());

            var results = handler.RunExercise(learningMessages);
            foreach (var outcomePart in results)
            {
                // Null or empty parts are skipped so no blank notice is queued.
                if (string.IsNullOrEmpty(outcomePart) == false)
                {
                    // The foreach variable is scoped to each iteration, so each producer returns
                    // its own result string, not the last one.
                    player.NarrationNoticeWriter.AddNoticeProducer(() => outcomePart);
                }
            }
        }
        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
