/*
 * Sets itself up from a given fighter UI.
 */
namespace Vellezo.Rlcs.Combat.UI
{
    public interface IFighterContainer
    {
        void SetUp(FighterUI fighterUI);
    }
}
