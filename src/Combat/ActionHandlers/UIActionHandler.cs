/*
 * Action handler that lets the player choose through the combat UI: each turn it subscribes to the
 * UI's Command event and readies the UI, and for ranged turns it also passes the configured ranged
 * actions.
 */
using Vellezo.Rlcs.Combat.Actions.Types;
using Vellezo.Rlcs.Combat.CustomEvents;
using Vellezo.Rlcs.Combat.UI;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.ActionHandlers
{
    public class UIActionHandler : ActionHandler
    {
        [SerializeField]
        private ActionTypes rangedActions;
        [SerializeField]
        private CombatUI combatUI;

        public override void Act()
        {
            combatUI.Command += CombatUI_Command;
            combatUI.Ready(character, currentContextInfo);
        }

        public override void RangedAct()
        {
            combatUI.Command += CombatUI_Command;
            combatUI.RangedReady(character, rangedActions, currentContextInfo);
        }

        protected override void OnValidate()
        {
            base.OnValidate();
        }


        private void CombatUI_Command(object sender, CommandEventArgs e)
        {
            // Unsubscribes before forwarding, so each subscription handles only one command.
            combatUI.Command -= CombatUI_Command;
            OnCommand(sender, e);
        }
    }
}
