/*
 * Base asset for handling the pauses between combat rotations. Subclasses decide what happens at a
 * rotation's end and at the next rotation's start, and may override a hook that runs before combat
 * begins. The helpers dispatch localized alerts from the two inspector keys. The translator and
 * random generator are fetched from their global locators on each access.
 */
namespace Vellezo.Rlcs.Combat.Rotation {
    using System;
    using Vellezo.Rlcs.Combat;
    using Vellezo.Rlcs.Combat.Actions;
    using Vellezo.Rlcs.Characters;
    using Vellezo.Rlcs.Interface.Localization;
    using Management.Alerts;
    using Rng;
    using UnityEngine;

    public abstract class RotationHandler : ScriptableObject, IRotationHandler {
        [SerializeField]
        [Tooltip("Message shown when a rotation comes to it's end, temporarily halting the combat")]
        protected string endRotationMessage;
        [SerializeField]
        [Tooltip("Message shown when the next rotation combat starts")]
        protected string nextRotationMessage;
        [SerializeField]
        [Tooltip("While this handler forces a replacement of allies on each rotation. If false, you keep the same allies for a combat unless they fall")]
        protected bool mustReplaceAlliesOnRotation;

        public bool MustReplaceAlliesOnRotation
        {
            get
            {
                return mustReplaceAlliesOnRotation;
            }
        }

        protected ILocalizer Translator
        {
            get
            {
                return TranslationLocator.Translator;
            }
        }

        protected IRandom Random
        {
            get
            {
                return RandomLocator.RandomGenerator;
            }
        }

        public abstract void PerformEndRotation(Action acceptRotationCallback, Action refuseRotationCallback, IPlayer player);

        public abstract void PerformNextRotation(IPlayer player);

        /// <summary>
        /// Empty by default, so only subclasses that need the rotation count before combat override
        /// it.
        /// </summary>
        public virtual void PerformBeforeCombatStart(int combatRotations, IPlayer player) {}

        /// <summary>
        /// Accepts the rotation unconditionally right after dispatching the alert, so the refuse
        /// path is never taken here.
        /// </summary>
        protected void SimpleAlertEndRotation(Action acceptRotationCallback) {
            AlertDispatcher.Dispatch(Translator.LocalizeKey(endRotationMessage));
            acceptRotationCallback.Invoke();
        }

        /// <summary>
        /// Only dispatches the alert; unlike the end-rotation helper, there is no callback to call.
        /// </summary>
        protected void SimpleAlertNextRotation() {
            AlertDispatcher.Dispatch(Translator.LocalizeKey(nextRotationMessage));
        }

        protected virtual void OnValidate() {}
    }
}
