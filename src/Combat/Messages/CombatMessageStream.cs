/*
 * Static relay with two channels: FeedMessage raises Message and FeedLogMessage raises LogMessage.
 * Both pass a null sender, and each call does nothing when no one is subscribed.
 */
namespace Vellezo.Rlcs.Combat.Messages {
    using System;
    using Vellezo.Rlcs.Combat.CustomEvents;

    public static class CombatMessageStream {
        public static event EventHandler<ActionMessageEventArgs> Message;
        public static event EventHandler<ActionMessageEventArgs> LogMessage;

        public static void FeedMessage(string message) {
            Message?.Invoke(null, new ActionMessageEventArgs(message));
        }

        public static void FeedLogMessage(string logMessage) {
            LogMessage?.Invoke(null, new ActionMessageEventArgs(logMessage));
        }
    }
}
