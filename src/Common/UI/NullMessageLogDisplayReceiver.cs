/*
 * Receiver that ignores every displayed message log, for when nothing needs notifying.
 */
namespace Vellezo.Rlcs.Common.UI
{
    public class NullMessageLogDisplayReceiver : IMessageLogDisplayReceiver
    {
        public void MessageLogDisplayed(MessagesLogDisplay messageLogDisplay)
        {

        }
    }
}
