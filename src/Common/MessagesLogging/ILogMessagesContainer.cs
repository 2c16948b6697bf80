/*
 * Exposes log messages as an enumerable of strings, with no way to add to them.
 */
using System.Collections.Generic;

namespace Vellezo.Rlcs.Common.MessagesLogging
{
    public interface ILogMessagesContainer
    {
        IEnumerable<string> Messages { get; }
    }
}
