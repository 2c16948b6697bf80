using System;

namespace Vellezo.Rlcs.Manual.Tooltips.CombatActions
{
    /// <summary>
    /// Opens the tooltip made by its maker in the container while its trigger is on.
    /// PATTERNS: OBSERVER
    /// </summary>
    public class CombatTooltipOpener
    {
        private ICombatTooltipContainer container;
        private ICombatTooltipMaker maker;

        public CombatTooltipOpener(ICombatTooltipContainer container, ICombatTooltipMaker maker)
        {
            this.container = container;
            this.maker = maker;
        }

        public void SetTrigger(ITooltipTrigger trigger)
        {
            // Several triggers may share one opener. Passing the same trigger twice subscribes
            // twice, so each event then opens or closes the container twice.
            trigger.TooltipTriggered += Trigger_TooltipTriggered;
            trigger.TooltipExpired += Trigger_TooltipExpired;
        }

        private void Trigger_TooltipTriggered(object sender, EventArgs e)
        {
            // The title and text are composed on every trigger, so they follow the current
            // translator.
            container.TurnOn(maker.ComposeTitle(), maker.ComposeText());
        }

        private void Trigger_TooltipExpired(object sender, EventArgs e)
        {
            container.TurnOff();
        }
    }
}
