/*
 * Supplies a single float focus coefficient for training.
 */
namespace Vellezo.Rlcs.Characters.Training
{
    public interface ITrainingFocusReader
    {
        float GetFocusCoefficient();
    }
}
