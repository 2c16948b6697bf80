/*
 * Post-activity step for activities that involve no exercise. Each Process overload records the
 * configured activity type on the player's activity tracker and then spends exactly one turn; the
 * second overload also passes a narration candidate to the turn runner. NonExerciseActivityButton
 * builds a new instance on each click and gives it to the activity performer.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Trackers;
using Vellezo.Rlcs.Lull.Happenings.ActivityBound;
using Vellezo.Rlcs.Lull.Turns;

namespace Vellezo.Rlcs.Lull
{
    public class NoExercisePostActivityProcessor : IPostActivityProcessor
    {
        private readonly IPlayer player;
        private readonly TurnRunner turnRunner;
        private readonly ActivityType activityType;

        public NoExercisePostActivityProcessor(IPlayer player, TurnRunner turnRunner, ActivityType activityType)
        {
            this.player = player;
            this.turnRunner = turnRunner;
            this.activityType = activityType;
        }


        public void Process()
        {
            player.ActivityTracker.NoExcerciseActivity(activityType);
            turnRunner.SpendTurns(1);
        }

        public void Process(IActivityBoundPotentialNarration potentialNarration)
        {
            player.ActivityTracker.NoExcerciseActivity(activityType);
            turnRunner.SpendTurns(potentialNarration, 1);
        }
    }
}
