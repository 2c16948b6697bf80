/*
 * Supplies a single float coefficient for enhancing training.
 */
namespace Vellezo.Rlcs.Characters.Training
{
    public interface ITrainingEnhancer
    {
        float EnhancementCoefficient();
    }
}
