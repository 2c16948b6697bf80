using System;

namespace Vellezo.Rlcs.Management.Persistence.Exceptions
{
    /// <summary>
    /// Thrown when reading a corrupted Hall of Fame file
    /// </summary>
    class HallOfFameCorruptedException : Exception
    {
        /// <summary>
        /// Keeps the original failure as InnerException, so its cause and stack survive.
        /// </summary>
        public HallOfFameCorruptedException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
