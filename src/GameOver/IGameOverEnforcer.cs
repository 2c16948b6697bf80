/*
 * Applies game over through a single Enforce call that takes no arguments.
 */
namespace Vellezo.Rlcs.GameOver
{
    public interface IGameOverEnforcer
    {
        void Enforce();
    }
}
