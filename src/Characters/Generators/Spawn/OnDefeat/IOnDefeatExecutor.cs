/*
 * Declares a parameterless defeat hook, so any state it needs must be held by the implementer.
 */
namespace Vellezo.Rlcs.Characters.Generators.Spawn.OnDefeat
{
    public interface IOnDefeatExecutor
    {
        void Execute();
    }
}
