/*
 * Kinds of activity fed to the stress calculation; None, with ordinal 0, is the default.
 */
namespace Vellezo.Rlcs.Characters.Trackers
{
    public enum ActivityType
    {
        None,
        NonExercise,
        ExtraDuty, 
        JavelinTraining,
        MeleeTraining,
        Workout
    }
}
