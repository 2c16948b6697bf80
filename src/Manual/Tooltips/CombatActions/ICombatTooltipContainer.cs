/*
 * Shows a combat tooltip with a title and content, or turns it off.
 */
namespace Vellezo.Rlcs.Manual.Tooltips.CombatActions
{
    public interface ICombatTooltipContainer
    {
        void TurnOn(string title, string content);
        void TurnOff();
    }
}
