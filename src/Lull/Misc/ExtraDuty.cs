/*
 * Runs an extra duty for the player. A rank gate comes first. Then it rolls opinion gains with
 * comrades and with the superior, and a charisma check adds one to both. A random mood loss
 * follows, and the messenger reports all of it. Narrations are optional: once InitNarrations has
 * stored a non-null array, each run gives the post-activity processor a potential narration that
 * fires by chance. Otherwise the processor is called with no narration.
 */
namespace Vellezo.Rlcs.Lull.Misc {
  using UnityEngine;
  using Vellezo.Rlcs.Characters;
  using Vellezo.Rlcs.Characters.Checks;
  using Vellezo.Rlcs.Dialogue;
  using Vellezo.Rlcs.Inventory;
  using Vellezo.Rlcs.Lull.Happenings;
  using Vellezo.Rlcs.Lull.Happenings.ActivityBound;
  using Vellezo.Rlcs.Rng;
  using Vellezo.Rlcs.Utils;

  public class ExtraDuty : MonoBehaviour, IActivityPerformer {
    [Header("Restrictions")]
    [SerializeField] private RankRequirement rankRestriction;

    [Header("Opinion increases settings")]
    [SerializeField]
    [Tooltip("Minimum comrades opinion increase")]
    private int comradesOpIncreaseMin;
    [SerializeField]
    [Tooltip("Maximum comrades opinion increase")]
    private int comradesOpIncreaseMax;
    [SerializeField]
    [Tooltip("Minimum superior opinion increase")]
    private int superiorOpIncreaseMin;
    [SerializeField]
    [Tooltip("Maximum superior opinion increase")]
    private int superiorOpIncreaseMax;

    [Header("Charisma roll")]
    [SerializeField]
    [Tooltip("Charisma difficulty for bonus opinion")]
    private int charismaReq;
    [SerializeField] private NonCombatChecker checker;

    [Header("Mood loss")]
    [SerializeField]
    private int maxMoodLoss;

    [Header("Output")]
    [SerializeField] private ExtraDutyMessenger outputProducer;

    private Narration[] narrations;
    private float narrationChance;

    /// <summary>
    /// The rank check returns before any roll or stat change. An unfit player gets only the
    /// unfit-rank output, and the post-activity processor is not called at all.
    /// </summary>
    public void Perform(IPlayer player, IPostActivityProcessor postActivityProcessor) {
      if (!rankRestriction.IsSatisfied(player.Rank.CurrentRank)) {
        outputProducer.ProduceUnfitRankOutput();
        return;
      }
      var rand = RandomLocator.RandomGenerator;
      var comradesIncrease = rand.RollInterval(comradesOpIncreaseMin, comradesOpIncreaseMax);
      var superiorIncrease = rand.RollInterval(superiorOpIncreaseMin, superiorOpIncreaseMax);
      // A passed check adds exactly one to each gain, so rolls of 2 and 3 become 3 and 4.
      if (checker.Check(player.Attributes.Charisma, charismaReq,
          player.Stats, rand)) {
        comradesIncrease++;
        superiorIncrease++;
      }
      Debug.Log($"Comrades op increase: {comradesIncrease}");
      Debug.Log($"Superior op increase: {superiorIncrease}");

      player.PlayerOpinions.Comrades.Score += comradesIncrease;
      player.PlayerOpinions.Superior.Score += superiorIncrease;
      // The roll starts at zero, so a duty can cost no mood. The messenger gets the loss negated,
      // as a signed change.
      var loss = rand.RollInterval(0, maxMoodLoss);
      player.Stats.Mood -= loss;
      outputProducer.ProduceOutput(player.PlayerOpinions,
          comradesIncrease, superiorIncrease,
          -loss);
      // Null means InitNarrations has not run or was given null. An empty array still takes the
      // narration branch.
      if (narrations == null) {
        postActivityProcessor.Process();
      }
      else {
        postActivityProcessor.Process(
            new ExtraDutyBoundPotentialNarration(narrationChance, narrations, outputProducer));
      }
    }

    /// <summary>
    /// Extra duty costs nothing, so the money requirement is always zero.
    /// </summary>
    public int GetMoneyRequirement() {
      return 0;
    }

    public void InitNarrations(Narration[] possibleNarrations, float narrationChance) {
      narrations = possibleNarrations;
      this.narrationChance = narrationChance;
    }

    #region Unity methods
    private void OnValidate() {}
    #endregion
  }

  /// <summary>
  /// Holds the chance, the narration pool and the messenger passed in at perform time. CanLaunch
  /// rolls the chance again on every call, so repeated calls can disagree, and Launch picks a
  /// narration without consulting it.
  /// </summary>
  public class ExtraDutyBoundPotentialNarration : IActivityBoundPotentialNarration {
    private float launchChance;
    private Narration[] narrations;
    private ExtraDutyMessenger outputProducer;

    public ExtraDutyBoundPotentialNarration(float launchChance,
        Narration[] narrations,
        ExtraDutyMessenger outputProducer) {
      this.launchChance = launchChance;
      this.narrations = narrations;
      this.outputProducer = outputProducer;
    }

    public bool CanLaunch() {
      return RandomLocator.RandomGenerator.Roll(launchChance);
    }
    public void Launch() {
      var narration = RandomPicker.PickOne(narrations, RandomLocator.RandomGenerator);
      outputProducer.ProduceEncounterOutput(narration);
    }
  }
}
