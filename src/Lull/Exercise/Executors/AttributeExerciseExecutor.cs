/*
 * Runs and scores an attribute workout for the player. Two delegates pick which attribute to read:
 * one from the player's current attributes, one from the starting values of the exercisable
 * attributes. Both values are read fresh on every call and handed to WorkoutDifficulty, which
 * decides the outcome.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Attributes;
using Vellezo.Rlcs.Characters.Workout;
using Vellezo.Rlcs.Rng;
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Lull.Exercise.Executors
{
    public class AttributeExerciseExecutor : IExerciseExecutor
    {
        private WorkoutDifficulty workoutDifficulty;
        private IPlayer player;
        private Func<IAttributeSet, int> attributeValueRetriever;
        private Func<InitialExercisableAttributes, int> startingAttributeValueRetriever;

        public AttributeExerciseExecutor(WorkoutDifficulty workoutDifficulty, IPlayer player, Func<IAttributeSet, int> attributeValueRetriever, Func<InitialExercisableAttributes, int> startingAttributeValueRetriever)
        {
            this.workoutDifficulty = workoutDifficulty;
            this.player = player;
            this.attributeValueRetriever = attributeValueRetriever;
            this.startingAttributeValueRetriever = startingAttributeValueRetriever;
        }

        public bool Execute(IRandom random)
        {
            // The roll draws from RandomLocator.RandomGenerator, and the random argument is not
            // used.
            return workoutDifficulty.ExecuteWorkout(attributeValueRetriever.Invoke(player.Attributes), startingAttributeValueRetriever.Invoke(player.ExercisableAttributesStartingValues), RandomLocator.RandomGenerator);
        }

        public float SuccessChance()
        {
            // Uses the same two inputs as Execute but no random draw, so it reports the chance as
            // it stands when called.
            return workoutDifficulty.WorkoutChance(attributeValueRetriever.Invoke(player.Attributes), startingAttributeValueRetriever.Invoke(player.ExercisableAttributesStartingValues));
        }
    }
}
