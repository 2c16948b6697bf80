/*
 * Runs an opposed check between a performer and an opposer through an IOppositeScoreChecker. Both
 * values are read from the characters through the stored retrievers on every Chance or Roll call,
 * so attribute changes between calls are seen. The opposer's value is multiplied by a rebalance
 * factor that starts at 1. Chance and Roll pass the checker the same values and both characters'
 * Stats, and Roll also passes the shared random generator.
 */
using System;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Checks;
using Vellezo.Rlcs.Rng;

namespace Vellezo.Rlcs.Combat.Actions.Helpers.Shared
{
    public class OpposedCheckRoller
    {
        private ICharacter performer;
        private ICharacter opposer;
        private Func<ICharacter, float> valueRetriever;
        private Func<ICharacter, float> opposerValueRetriever;
        private IOppositeScoreChecker scoreChecker;
        private float opposerRebalanceFactor;

        public OpposedCheckRoller(ICharacter performer, ICharacter opposer,
            Func<ICharacter, float> valueRetriever, IOppositeScoreChecker scoreChecker)
        {
            // This overload scores both sides with the same retriever.
            Init(performer, opposer, valueRetriever, valueRetriever, scoreChecker);
        }

        public OpposedCheckRoller(ICharacter performer, ICharacter opposer,
            Func<ICharacter, float> valueRetriever, Func<ICharacter, float> opposerValueRetriever, IOppositeScoreChecker scoreChecker)
        {
            Init(performer, opposer, valueRetriever, opposerValueRetriever, scoreChecker);
        }

        private void Init(ICharacter performer, ICharacter opposer, Func<ICharacter, float> valueRetriever,Func<ICharacter, float> opposerValueRetriever, IOppositeScoreChecker scoreChecker)
        {
            this.performer = performer;
            this.opposer = opposer;
            this.valueRetriever = valueRetriever;
            this.opposerValueRetriever = opposerValueRetriever;
            this.scoreChecker = scoreChecker;
            // Starts at 1 so the opposer's value is unscaled until SetOpposerRebalanceFactor is
            // called.
            this.opposerRebalanceFactor = 1f;
        }

        private float GetPerformerValue(ICharacter c)
        {
            return valueRetriever.Invoke(c);
        }
        
        private float GetOpposerValue(ICharacter c)
        {
            return opposerValueRetriever.Invoke(c) * this.opposerRebalanceFactor;
        }
        
        public void SetOpposerRebalanceFactor(float value)
        {
            // Applies to every later Chance and Roll call: a factor of 0.5 turns an opposer value
            // of 12 into 6.
            this.opposerRebalanceFactor = value;
        }

        public float Chance
        {
            get
            {
                return scoreChecker.CheckProbability(GetPerformerValue(performer), GetOpposerValue(opposer),
                    performer.Stats, opposer.Stats);
            }
        }

        public bool Roll()
        {
            return scoreChecker.Check(GetPerformerValue(performer), GetOpposerValue(opposer), performer.Stats, opposer.Stats,
                RandomLocator.RandomGenerator);
        }
    }
}
