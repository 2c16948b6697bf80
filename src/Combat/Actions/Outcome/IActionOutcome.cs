/*
 * An action's result: opening and main messages, each in display and log forms, separate Apply and
 * Depict steps, and a FullDepictionFinished event.
 */
using System;

namespace Vellezo.Rlcs.Combat.Actions.Outcome
{
    public interface IActionOutcome
    {
        event EventHandler FullDepictionFinished;

        string OpeningMessage { get; }
        string OpeningLogMessage { get; }
        string Message { get; }
        string LogMessage { get; }

        void Apply();
        void Depict();
    }
}
