/*
 * Base MonoBehaviour for the components that drive a character's combat actions. Awake caches the
 * ICharacter on the same GameObject. SetContextInfo stores the combat context until
 * EndOfCombatCleansing clears it. Subclasses raise Command through OnCommand to pass command
 * arguments to subscribers.
 */
using System;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Actions.Types;
using Vellezo.Rlcs.Combat.CustomEvents;
using UnityEngine;

#pragma warning disable 649
namespace Vellezo.Rlcs.Combat.ActionHandlers
{
    public abstract class ActionHandler : MonoBehaviour, IActionHandler
    {
        public event EventHandler<CommandEventArgs> Command;
        [SerializeField] protected ActionTypes accessibleActions;
        protected ICharacter character;
        protected IContextInfo currentContextInfo;

        public ActionTypes AccessibleActions => accessibleActions;

        public void SetContextInfo(IContextInfo contextInfo)
        {
            this.currentContextInfo = contextInfo;
        }

        public void EndOfCombatCleansing()
        {
            currentContextInfo = null;
        }

        protected virtual void Awake()
        {
            this.character = GetComponent<ICharacter>();
        }

        protected virtual void OnCommand(object sender, CommandEventArgs e)
        {
            // The delegate is copied to a local before the null check, so a subscriber leaving
            // between the check and the call cannot cause a null invocation.
            var handler = Command;
            var h = handler;
            if (h != null)
            {
                h(sender, e);
            }
        }

        public abstract void Act();
        public abstract void RangedAct();


        protected virtual void OnValidate()
        {
        }
    }
}
