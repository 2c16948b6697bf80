/*
 * Decides whether a player with no vacancy may try to take a rank by conspiracy, asks through a
 * modal confirm, and resolves the attempt with up to two intellect checks. Passing the first check
 * promotes through the supplied dispenser, passing only the second ends with a failure alert, and
 * failing both kills the player after an alert.
 */
using UnityEngine.Events;
using Vellezo.Rlcs.Characters.Relationships;
using Vellezo.Rlcs.Common.Confirms;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Management.Alerts;
using Vellezo.Rlcs.Rng;

namespace Vellezo.Rlcs.Characters.Ranks.Promotion
{
    public class Conspiracy
    {
        ConspiracySettings settings;

        public Conspiracy(ConspiracySettings settings)
        {
            this.settings = settings;
        }

        public bool PonderConspiracy(int virtue)
        {
            // Strictly lower: with VirtueNegativeReq -20, a virtue of -25 qualifies but -20 does
            // not.
            if (virtue < settings.VirtueNegativeReq)
            {
                return true;
            }

            return false;
        }

        public void OfferConspiracy(IPlayer player, IPromotionDispenser promotionDispenser, UnityAction endOfConspiracyCallback)
        {
            // When this confirm is stopped, no offer is shown and the callback runs at once so the
            // caller's flow still finishes.
            if (settings.ConfirmFactory.IsConfirmStopped(settings.OfferConfirmData))
            {
                endOfConspiracyCallback?.Invoke();
                return;
            }

            var offerConfirm = new ConfirmInitializer(settings.OfferConfirmData)
            {
                OkAction = () => PerformConspiracy(player, promotionDispenser, endOfConspiracyCallback),
                CancelAction = endOfConspiracyCallback
            };

            settings.ConfirmFactory.MakeModalConfirm(offerConfirm);
        }

        #region Helpers
        private void PerformConspiracy(IPlayer player, IPromotionDispenser promotionDispenser, UnityAction endOfConspiracyCallback)
        {
            var translator = TranslationLocator.Translator;
            var rng = RandomLocator.RandomGenerator;

            // The success check is rolled first; only if it fails is the second check, against
            // GetOffIntDifficulty, rolled with the same checker and generator.
            if (settings.Checker.Check(player.Attributes.Intellect, settings.SuccessIntDifficulty, player.Stats, rng))
            {
                AlertDispatcher.Dispatch(translator.LocalizeKey(settings.SuccessMessage));
                promotionDispenser.ExecutePromotion(player.Rank, player.PlayerOpinions, endOfConspiracyCallback);
            }
            else if(settings.Checker.Check(player.Attributes.Intellect, settings.GetOffIntDifficulty, player.Stats, rng))
            {
                AlertDispatcher.Dispatch(translator.LocalizeKey(settings.FailureMessage), endOfConspiracyCallback);
            }
            else
            {
                // This branch hands TragicFailure, not endOfConspiracyCallback, to the alert as
                // its follow-up.
                AlertDispatcher.Dispatch(
                    translator.LocalizeKey(settings.TragicFailureMessage),
                    () => TragicFailure(player),
                    1f
                );
            }
        }

        private void TragicFailure(IPlayer player)
        {
            player.RegisterCauseOfDeath(settings.TragicFailureKoReason);
            player.Stats.Kill();
        }
        #endregion
    }
}
