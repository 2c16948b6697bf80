using System;

namespace Vellezo.Rlcs.HallOfFame.Exceptions
{
    /// <summary>
    /// Thrown when an entry of the same game is already in the Hall of Fame
    /// </summary>
    public class ExistingEntryException : Exception
    {
        public ExistingEntryException(string message) : base(message)
        {
        }
    }
}
