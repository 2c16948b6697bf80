/*
 * Editor-tuned asset with the numbers and message keys for health recovery. It holds the mood-loss
 * range, the Constitution fractions healed per turn and around battles, and the missing-health
 * fraction that triggers mood loss. Its helpers roll a mood loss from the range using the caller's
 * generator. They also turn message keys into localized text, and only the before-battle text gets
 * the healed quantity filled in.
 */
namespace Vellezo.Rlcs.Lull.Recovery {
  using System;
  using UnityEngine;
  using Vellezo.Rlcs.Characters;
  using Vellezo.Rlcs.Dialogue.Messages;
  using Vellezo.Rlcs.Interface.Localization;
  using Vellezo.Rlcs.Management.Alerts;
  using Vellezo.Rlcs.Rng;

  [CreateAssetMenu(fileName="HealthRecoverySettings",
      menuName="Rlcs/Lull/HealthRecoverySettings")]
  public class HealthRecoverySettings : ScriptableObject {
    [SerializeField]
    [Tooltip("Min mood loss in case the player has some wounds that need recovery")]
    private int moodLossMin;

    [SerializeField]
    [Tooltip("Max mood loss in case the player has some wounds that need recovery")]
    private int moodLossMax;
    /// <summary>
    /// These are fractions of Constitution that callers scale and round. For example,
    /// LullTurnHealthRecovery floors 12 Constitution times 0.25 to 3 health.
    /// </summary>
    [SerializeField]
    [Tooltip("Constitution percentage of health recovered after each turn")]
    [Range(0f, 1f)]
    private float recoveryCoeff;
    [SerializeField]
    [Tooltip("Constitution percentage of health recovered before a Battle")]
    [Range(0f, 1f)]
    private float recoveryCoeffBeforeBattle;
    [SerializeField]
    [Tooltip("Constitution percentage of health recovered before a Battle")]
    [Range(0f, 1f)]
    private float recoveryCoeffAfterBattle;

    /// <summary>
    /// This is scaled by Constitution into absolute points. With 20 Constitution and 0.3 the
    /// threshold is ceil(6.0) = 6, so 6 or more missing health causes mood loss.
    /// </summary>
    [SerializeField]
    [Tooltip("If missing health after a turn is equal to or above this percentage of Constitution, Morale is lost upon health recovery.")]
    [Range(0.0f, 1.0f)]
    private float healthMissingWithMoodLoss;

    /// <summary>
    /// Each of these is a localization key, not display text, and goes through
    /// ILocalizer.LocalizeKey.
    /// </summary>
    [SerializeField]
    [Tooltip("Health recovery message")]
    private string recoveryMessage;
    [SerializeField]
    [Tooltip("Health recovery message")]
    private string beforeBattleRecoveryMessage;
    [SerializeField]
    [Tooltip("Health recovery message")]
    private string afterBattleRecoveryMessage;
    [SerializeField]
    [Tooltip("Placeholder for the quantity of health recovered")]
    private string healthPlaceholder;

    [SerializeField]
    [Tooltip("Stat alteration message composer")]
    private AlteredValueTemplate alterationMsgTpl;

    public float RecoveryCoeff { get { return recoveryCoeff; } }
    public float RecoveryCoeffBeforeBattle { get { return recoveryCoeffBeforeBattle; } }
    public float RecoveryCoeffAfterBattle { get { return recoveryCoeffAfterBattle; } }
    public AlteredValueTemplate AlterationMsgTpl { get { return alterationMsgTpl; } }
    public float HealthMissingWithMoodLoss { get { return healthMissingWithMoodLoss; } }

    /// <summary>
    /// Rolls between moodLossMin and moodLossMax with the generator the caller passes in.
    /// </summary>
    public int MoodLoss(IRandom random) {
      return random.RollInterval(moodLossMin, moodLossMax);
    }
    public string LocalizedRecoveryMessage(ILocalizer translator) {
      return translator.LocalizeKey(recoveryMessage);
    }
    /// <summary>
    /// The localized text gets its healthPlaceholder set to the quantity passed in, such as the
    /// amount healed.
    /// </summary>
    public string LocalizedRecoveryMessageBeforeBattle(ILocalizer translator,
        int quantity) {
      var s = translator.LocalizeKey(beforeBattleRecoveryMessage);
      s = translator.SetParam(s, healthPlaceholder, quantity);
      return s;
    }
    public string LocalizedRecoveryMessageAfterBattle(ILocalizer translator) {
      return translator.LocalizeKey(afterBattleRecoveryMessage);
    }

    private void OnValidate() { }
  }
}
