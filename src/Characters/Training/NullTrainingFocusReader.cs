/*
 * Returns a fixed focus coefficient of 1 on every call.
 */
namespace Vellezo.Rlcs.Characters.Training
{
    public class NullTrainingFocusReader : ITrainingFocusReader
    {
        public float GetFocusCoefficient()
        {
            return 1f;
        }
    }
}
