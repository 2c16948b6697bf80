
namespace Vellezo.Rlcs.Characters.Training
{
    /// <summary>
    /// Reads the sparring coefficient for the sword skill.
    /// </summary>
    public class SwordSparringFocusReader : ITrainingFocusReader
    {
        /// <summary>
        /// Lets the sparring component feed its sword coefficient to an executor that only knows
        /// ITrainingFocusReader.
        /// </summary>
        private ISparringFocus sparringFocus;

        /// <summary>
        /// Initializes the calculator.
        /// </summary>
        /// <param name="sparringFocus">Object from which the sparring focus coefficient can be retrieved.</param>
        public SwordSparringFocusReader(ISparringFocus sparringFocus)
        {
            this.sparringFocus = sparringFocus;
        }

        /// <summary>
        /// <see cref="ITrainingFocusReader.GetFocusCoefficient"/>
        /// </summary>
        public float GetFocusCoefficient()
        {
            // Not cached: each call reads the current value from the focus source.
            return sparringFocus.GetSwordFocusCoefficient();
        }
    }
}
