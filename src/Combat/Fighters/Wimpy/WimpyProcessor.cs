using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Stats;
using Vellezo.Rlcs.Rng;
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Fighters.Wimpy
{
    public class WimpyProcessor : MonoBehaviour
    {
        [SerializeField] private WimpySettings settings;

        [SerializeField] private WimpyCharacterDataLoader characterDataLoader;

        /// <summary>
        /// This variable serves as a sort of knowledge base (erm, that is to say, the "context state") for the wimpy processing algorithm.
        /// The algorithm itself is composed only of the parameters received on turn or action end.
        /// Those parameters are all used in the Settings to determine the actual penalty to apply.
        /// </summary>
        private int wimpyCoefficient;

        private IFighter fighter;
        private StatSet stats;
        private WimpyMessage messageHandler;

        /// <summary>
        /// The coefficient starts at the settings' minimum, so settings must be assigned before
        /// Awake runs.
        /// </summary>
        private void Awake()
        {
            ResetCoefficient();
        }

        /// <summary>
        /// Done in Start so that other components' Awake has already run.
        /// </summary>
        private void Start()
        {
            ICharacter character = characterDataLoader.GetCharacter();

            messageHandler = settings.MakeWimpyMessage(character);

            fighter = character.Fighter;

            stats = character.Stats;

            fighter.EnteringCombat += Fighter_EnteringCombat;
            fighter.EndOfAction += Fighter_EndOfAction;
            fighter.EndOfTurn += Fighter_EndOfTurn;
        }

        /// <summary>
        /// Each combat starts again from the minimum coefficient.
        /// </summary>
        private void Fighter_EnteringCombat(object sender, EventArgs e)
        {
            ResetCoefficient();
        }

        /// <summary>
        /// Accumulates once per action from the current attitude, clamped to the settings' range.
        /// </summary>
        private void Fighter_EndOfAction(object sender, EventArgs e)
        {
            wimpyCoefficient = settings.GetWimpyCoefficient(stats.Attitude, wimpyCoefficient);
            Debug.Log($"Wimpy coefficient: {wimpyCoefficient}");
        }

        /// <summary>
        /// Checked once per turn. The roll happens only when the penalty applies, because
        /// &amp;&amp; short-circuits, so random numbers are consumed only then.
        /// </summary>
        private void Fighter_EndOfTurn(object sender, EventArgs e)
        {
            if (settings.IsMoodLossAppliable(stats.Attitude, wimpyCoefficient) && settings.HasMoodLoss(wimpyCoefficient, RandomLocator.RandomGenerator))
            {
                stats.Mood -= settings.MoodPenalty;
                messageHandler.CombatLogMessage(settings.MoodPenalty);
            }
        }

        private void ResetCoefficient()
        {
            wimpyCoefficient = settings.InitialWimpyCoefficient;
        }

        private void OnValidate()
        {
            
        }
    }
}
