namespace Vellezo.Rlcs.Common.Confirms
{
    /// <summary>
    /// Confirm data built in code: a question that is always shown
    /// </summary>
    public class PlainConfirmData : IConfirmData
    {
        public PlainConfirmData(string questionLocKey)
        {
            QuestionLocKey = questionLocKey;
        }

        public string QuestionLocKey { get; }
        /// <summary>
        /// The null option name is never stored by the pref wrapper, so this confirm always shows.
        /// </summary>
        public string StopShowingOptionName => null;
    }
}
