/*
 * Produces a Scrt string, with no input, through its single method.
 */
namespace Vellezo.Rlcs.Characters {
    public interface IScrtMaker {
        string GenerateScrt();
    }
}
