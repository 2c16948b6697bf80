/*
 * Lets a game context be resumed with BackToContext or halted with StopContext.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Common
{
    public interface IGameContextController
    {
        void BackToContext();
        void StopContext();
    }
}
