/*
 * Pays the player on the configured pay turns and shows a pay alert, holding alerts back while the
 * component is disabled. CheckPay adds the computed wage to the player's money when the current
 * turn is in the pay list. If the component is disabled at that moment, the amount is queued and
 * shown when OnEnable runs again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Dialogue.Messages;
using Vellezo.Rlcs.Management.Alerts;

using UnityEngine;
namespace Vellezo.Rlcs.Lull.Turns
{
    public class PayHandler : MonoBehaviour
    {
        [SerializeField] private MoneyMessageTemplate messageTpl;

        private List<int> undisplayedPays;

        private bool canDisplayAlert;
        private bool paidFirstHalf;
        private bool paidSecondHalf;

        public void CheckPay(IPlayer player,
                             int currentTurn,
                             IEnumerable<int> payTurns)
        {
            if (payTurns.Contains(currentTurn))
            {
                MakePay(player);
            }
        }


        private void Awake()
        {
            undisplayedPays = new List<int>();
        }

        /// <summary>
        /// Replays every queued pay in order and then clears the queue, so each pay is shown once.
        /// </summary>
        private void OnEnable()
        {
            canDisplayAlert = true;
            foreach (var pay in undisplayedPays)
            {
                DisplayPay(pay);
            }
            undisplayedPays.Clear();
        }

        private void OnDisable()
        {
            canDisplayAlert = false;
        }

        private void MakePay(IPlayer player)
        {
            // The wage is calculated from the rank's pay multiplier with a 0.5 factor. Money
            // changes immediately even when the alert is deferred.
            int fullPay = player.Money.CalculateWage(player.Rank.PayMultiplier,0.5f);
            player.Money.ChangeMoney(fullPay);
            if (canDisplayAlert)
            {
                DisplayPay(fullPay);
            }
            else
            {
                undisplayedPays.Add(fullPay);
            }

        }

        private void DisplayPay(int pay)
        {
            AlertDispatcher.Dispatch(messageTpl
                                     .RegularPayMessage(pay,
                                                     Interface.Localization.TranslationLocator.Translator));
        }

        private void OnValidate()
        {

        }
    }
}
