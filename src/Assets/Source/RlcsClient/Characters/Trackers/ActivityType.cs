namespace Vellezo.Rlcs.Characters.Trackers
{
    public enum ActivityType
    {
        NonExercise,
        ExtraDuty, 
        JavelinTraining,
        MeleeTraining,
        Workout
    }
}
