/*
 * Heals a wounded player each turn by a Constitution fraction, floored. When enough health was
 * missing, it also rolls a mood loss and dispatches localized alerts about the recovery and the
 * mood change.
 */
namespace Vellezo.Rlcs.Lull.Recovery {
  using System.Collections.Generic;
  using UnityEngine;
  using Vellezo.Rlcs.Characters;
  using Vellezo.Rlcs.Management.Alerts;
  using Vellezo.Rlcs.Interface.Localization;
  using Vellezo.Rlcs.Rng;

  public class LullTurnHealthRecovery : IHealthRecovery {
    private HealthRecoverySettings settings;

    public LullTurnHealthRecovery(
        HealthRecoverySettings settings,
        InfectionRisk infectionRisk) {
      this.settings = settings;
    }

    public void AttemptRecovery(IPlayer player) {
      if (player.Stats.IsWounded) {
        var alerts = new List<string>();
        // This is evaluated before Recover changes health, so mood loss depends on the damage
        // present at the start of the turn.
        bool moodLoss = player.Stats.MaxHealth - player.Stats.Health >=
            Mathf.CeilToInt(player.Attributes.Constitution * settings.HealthMissingWithMoodLoss);
        Recover(player);
        // Alerts are dispatched only together with mood loss; a plain recovery shows no alert.
        if (moodLoss) {
          var translator = TranslationLocator.Translator;
          alerts.Add(settings.LocalizedRecoveryMessage(translator));
          var loss = settings.MoodLoss(RandomLocator.RandomGenerator);
          player.Stats.Mood -= loss;
          alerts.Add(settings.AlterationMsgTpl.ComposeMoodMessage(-loss, translator));
          AlertDispatcher.Dispatch(alerts);
        }
      }
    }

    private void Recover(IPlayer player) {
      var health = Mathf.FloorToInt(player.Attributes.Constitution * settings.RecoveryCoeff);
      player.Stats.Health += health;
    }
  }
}
