/*
 * Declares stress rules: updating stress from the previous and current activities, adding stress
 * for a failure, risk and limit checks, the starting value and the resulting mood loss.
 */
namespace Vellezo.Rlcs.Characters.Trackers
{
    public interface IStressRiskCalculator
    {
        int CalculateStress(int previousStress, ActivityType previousExercise, ActivityType currentExercise);
        int AddFailedExerciseStress(int previousStress);
        bool RiskStress(int currentStress);
        int GetInitStress();
        bool IsExerciseRepetitionTolerated(int exercisesDone);
        bool IsTooManyFailures(int failures);
        int MoodLoss(int stress);
    }
}
