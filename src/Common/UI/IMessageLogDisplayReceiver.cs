/*
 * Tells an implementer that a given MessagesLogDisplay has been displayed.
 */
namespace Vellezo.Rlcs.Common.UI
{
    public interface IMessageLogDisplayReceiver
    {
        void MessageLogDisplayed(MessagesLogDisplay messageLogDisplay);
    }
}
