/*
 * Adapts JavelinTraining to IExerciseExecutor: both methods pass the stored player to the training
 * object, and Execute also forwards the given random source.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Training;
using Vellezo.Rlcs.Rng;

namespace Vellezo.Rlcs.Lull.Exercise.Executors
{
    public class JavelinExerciseExecutor : IExerciseExecutor
    {
        private JavelinTraining javelinTraining;
        private IPlayer player;

        public JavelinExerciseExecutor(JavelinTraining javelinTraining, IPlayer player)
        {
            this.javelinTraining = javelinTraining;
            this.player = player;
        }

        public bool Execute(IRandom random)
        {
            return javelinTraining.ExecuteTraining(player, random);
        }

        public float SuccessChance()
        {
            return javelinTraining.SuccessChance(player);
        }
    }
}
