/*
 * Pairs a display message with its log form.
 */
namespace Vellezo.Rlcs.Combat.Actions.Outcome.Messages
{
    public interface IMessageWrapper
    {
        string Message { get; }
        string LogMessage { get; }
    }
}
