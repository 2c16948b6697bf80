/*
 * Queues alert messages raised by the static AlertDispatcher and feeds them one at a time to a
 * PanelAlertConsumer. Each dispatched message becomes an AlertData and is enqueued. It is shown at
 * once only when the panel is idle. Otherwise it waits until the panel raises Closed, which
 * dequeues the next one.
 */
using Vellezo.Rlcs.Alerts.UI;
using Vellezo.Rlcs.Management.Alerts;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Rlcs.Alerts {
    // This class behaves like an adapter for Alerts.UI.PanelAlertConsumer
    public class AlertConsumer : MonoBehaviour {
        [SerializeField]
        private PanelAlertConsumer alertPanel = null;

        /// <summary>
        /// Created in Awake, which Unity runs before OnEnable subscribes the handlers that use this
        /// queue.
        /// </summary>
        private Queue<AlertData> alertsQueue;
        /// <summary>
        /// Static, so one lock guards the queues of every AlertConsumer instance.
        /// </summary>
        private static readonly object locker = new object();

        #region Callbacks
        private void Awake() {
            alertsQueue = new Queue<AlertData>();
        }

        private void OnEnable() {
            AlertDispatcher.MessageDispatched += AlertDispatcher_MessageDispatched;
            alertPanel.Closed += AlertPanel_Closed;
        }


        /// <summary>
        /// Detaches from the static event, whose handler list would otherwise keep calling this
        /// component after it is disabled.
        /// </summary>
        private void OnDisable() {
            AlertDispatcher.MessageDispatched -= AlertDispatcher_MessageDispatched;
            alertPanel.Closed -= AlertPanel_Closed;
        }
        #endregion Callbacks

        private void AlertDispatcher_MessageDispatched(object sender, AlertEventArgs e) {
            AlertData alert = new AlertData(e.Message, e.ActionOnContinue, e.ForceDisplayTime);
            lock (locker) {
                alertsQueue.Enqueue(alert);
            }

            // if not already consuming other alert messages, start consuming
            if (!alertPanel.IsBusy) {
                ConsumeAlert();
            }
        }

        private void AlertPanel_Closed(object sender, EventArgs e) {
            ConsumeAlert();
        }

        private void ConsumeAlert() {
           AlertData alert = null;
            lock (locker) {
                if (alertsQueue.Count > 0) {
                    alert = alertsQueue.Dequeue();
                }
            }

            if (alert != null) {
                alertPanel.OpenAlert(alert);
            }
        }

        private void OnValidate() {
        }
    }
}
