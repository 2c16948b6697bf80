/*
 * Ends a foraging session in one of several ways. It listens for time running out and supplies
 * reaching the goal on the shared ForagingData, and for the player returning to the start point.
 * Each ending plays a Narration that depends on how many supplies were gathered, then closes the
 * session through MainForaging. Leaving early with too few supplies first asks for confirmation
 * through a modal. Running out of time first shows a localized alert, and the ending is chosen
 * once that alert's callback runs.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Common.Confirms;
using Vellezo.Rlcs.Dialogue;
using Vellezo.Rlcs.Management.Alerts;
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Foraging
{
    public class ForagingFinishHandler : MonoBehaviour
    {
        [SerializeField]
        private ForagingData foragingData;
        [SerializeField]
        private MainForaging mainForagingManager;

        [Space(10)]
        [Header("Endings")]
        [SerializeField]
        [Tooltip("This narration will be launched in case of success")]
        private Narration Ok;
        [SerializeField]
        [Tooltip("Launched when time runs out, but enough supplies were collected")]
        private Narration TimeOut;
        [SerializeField]
        [Tooltip("Launched when time runs out and an insufficient quantity of supplies was collected")]
        private Narration TimeOutIncomplete;
        [SerializeField]
        [Tooltip("Launched when time runs out and a scarce quantity of supplies was collected")]
        private Narration TimeOutVeryIncomplete;
        [SerializeField]
        [Tooltip("Launched when the player leaves the map before collecting enough supplies")]
        private Narration LeftTooSoon;
        [SerializeField]
        [Tooltip("Launched when the player leaves the map and he collected a scarce quantity of supplies, or none at all")]
        private Narration LeftWayTooSoon;


        [SerializeField]
        private string timeUpLocKey;
        [SerializeField]
        [Tooltip("Display time of the time is over alert")]
        private float TimeIsOverDisplayTime;

        [Space(10)]
        [Header("Leaving map confirm")]
        [SerializeField]
        private ModalConfirmFactory confirmFactory;
        [SerializeField]
        private ConfirmData leavingTooSoonConfirmData;

        /// <summary>
        /// Latched to true on the first SuppliesFull event and never cleared here, so later changes
        /// to the supply total do not undo a success.
        /// </summary>
        private bool suppliesFull;

        private void Awake()
        {
            suppliesFull = false;
            // ForagingData is a shared asset and BackToStart is static, so both outlive this
            // component. OnDestroy removes the same handlers in the same way.
            foragingData.TimeOver += ForagingData_TimeOver;
            foragingData.SuppliesFull += ForagingData_SuppliesFull;
            BackToStartListener.BackToStart += BackToStartListener_BackToStart;
        }

        private void OnDestroy()
        {
            foragingData.TimeOver -= ForagingData_TimeOver;
            foragingData.SuppliesFull -= ForagingData_SuppliesFull;
            BackToStartListener.BackToStart -= BackToStartListener_BackToStart;
        }

        private void ForagingData_SuppliesFull(object sender, EventArgs e)
        {
            suppliesFull = true;
        }

        /// <summary>
        /// A full supply goal ends the session at once with the success narration. Otherwise the
        /// player must confirm through the modal before leaving.
        /// </summary>
        private void BackToStartListener_BackToStart(object sender, EventArgs e)
        {
            if (suppliesFull)
            {
                Ok.StartNarration();
                Finish();
            }
            else
            {
                // If the factory reports this confirm as stopped, returning to the start does
                // nothing.
                if (confirmFactory.IsConfirmStopped(leavingTooSoonConfirmData)) { return; }
                ConfirmInitializer initializer = new ConfirmInitializer(leavingTooSoonConfirmData);

                // The choice between the two early-leaving narrations is made when the modal is
                // built, using the supplies gathered at that moment, not when OK is pressed.
                if (foragingData.IsVeryPoorPerformance)
                {
                    initializer.OkAction = () =>
                    {
                        LeftWayTooSoon.StartNarration();
                        Finish();
                    };
                }
                else
                {
                    initializer.OkAction = () =>
                    {
                        LeftTooSoon.StartNarration();
                        Finish();
                    };
                }

                confirmFactory.MakeModalConfirm(initializer);
            }
        }

        private void ForagingData_TimeOver(object sender, EventArgs e)
        {
            // The ending is not chosen here. HandleTimeOver is passed to the alert dispatcher
            // together with the display time and runs when the dispatcher calls it back.
            AlertDispatcher.Dispatch(Interface.Localization.TranslationLocator.Translator.LocalizeKey(timeUpLocKey), HandleTimeOver, TimeIsOverDisplayTime);
        }

        /// <summary>
        /// A full supply goal wins over the other checks. Otherwise the very-poor threshold (under
        /// half the goal) decides between the two incomplete endings.
        /// </summary>
        private void HandleTimeOver()
        {
            if (suppliesFull)
            {
                TimeOut.StartNarration();
            }
            else if (foragingData.IsVeryPoorPerformance)
            {
                TimeOutVeryIncomplete.StartNarration();
            }
            else
            {
                TimeOutIncomplete.StartNarration();
            }
            Finish();
        }

        /// <summary>
        /// Close destroys the session's root object. That in turn raises
        /// MainForaging.ForagingFinished.
        /// </summary>
        private void Finish()
        {
            mainForagingManager.Close();
        }

        private void OnValidate()
        {

        }
    }
}
