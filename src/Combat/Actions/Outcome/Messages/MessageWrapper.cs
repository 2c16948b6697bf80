/*
 * Base class for the outcome message wrappers. It holds the two texts that subclasses fill in
 * their constructors. Its constructor takes the translator from TranslationLocator, and this runs
 * before any subclass constructor body uses it.
 */
using Vellezo.Rlcs.Interface.Localization;

namespace Vellezo.Rlcs.Combat.Actions.Outcome.Messages
{
    public abstract class MessageWrapper : IMessageWrapper
    {
        protected ILocalizer translator;
        protected string message;
        protected string logMessage;

        public MessageWrapper()
        {
            this.translator = TranslationLocator.Translator;
        }

        public string Message => message;
        public string LogMessage => logMessage;
    }
}
