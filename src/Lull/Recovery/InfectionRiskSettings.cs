/*
 * Editor-tuned asset for infection. A health fraction marks a character as at risk. A two-stage
 * check averages Constitution, Endurance and Intellect by their weights and rolls that value
 * against two difficulties. Passing either check avoids infection, and a localizable KO message
 * key is kept for the case where both fail.
 */
namespace Vellezo.Rlcs.Lull.Recovery {
  using UnityEngine;
  using Vellezo.Rlcs.Characters;
  using Vellezo.Rlcs.Characters.Attributes;
  using Vellezo.Rlcs.Characters.Checks;
  using Vellezo.Rlcs.Characters.Stats;
  using Vellezo.Rlcs.Interface.Localization;
  using Vellezo.Rlcs.Rng;

  [CreateAssetMenu(fileName="InfectionRiskSettings",
      menuName="Rlcs/Lull/InfectionRiskSettings")]
  public class InfectionRiskSettings : ScriptableObject {
    [SerializeField]
    [Tooltip("Below this percentage of current health, infections are possible")]
    [Range(0f, 1f)]
    private float riskThreshold;
    [SerializeField]
    [Tooltip("Constitution weight in check vs infection")]
    private float conMultiplier;
    [SerializeField]
    [Tooltip("Endurance weight in check vs infection")]
    private float edrMultiplier;
    [SerializeField]
    [Tooltip("Intellect weight in check vs infection")]
    private float intMultiplier;
    [SerializeField]
    [Tooltip("Difficulty of the first check vs infection")]
    private int firstDifficulty;
    [SerializeField]
    [Tooltip("Difficulty of the second and final check vs infection")]
    private int koDifficulty;
    [SerializeField]
    [Tooltip("Message shown in case of death from infection")]
    private string koMessage;

    [SerializeField] private NonCombatChecker checker;

    public float RiskThreshold { get { return riskThreshold; } }
    public string KoMessage { get { return koMessage; } }

    /// <summary>
    /// Health is cast to float before dividing, so 3 of 10 gives 0.3 rather than integer 0. At risk
    /// means strictly below the threshold.
    /// </summary>
    public bool IsAtRisk(StatSet stats) {
      return (float)stats.Health/stats.MaxHealth < riskThreshold;
    }
    public bool AvoidInfection(ICharacter character, IRandom random) {
      var attrib = character.Attributes;
      var weighted = ( attrib.Constitution * conMultiplier +
                       attrib.Endurance * edrMultiplier +
                       attrib.Intellect * intMultiplier );
      // Weighted mean: with weights 2, 1, 1 and attributes 10, 6, 8, the sum is 34 over a weight
      // total of 4, giving 8.5.
      var aggregatedAttrib = weighted/(conMultiplier + edrMultiplier + intMultiplier);
      // The short-circuit or means the koDifficulty roll happens only when the first check fails.
      return
          checker.Check(aggregatedAttrib, firstDifficulty, character.Stats, random) ||
          checker.Check(aggregatedAttrib, koDifficulty, character.Stats, random);
    }

    public string LocalizedKoMessage(ILocalizer translator) {
      return translator.LocalizeKey(koMessage);
    }

    private void OnValidate() { }
  }
}
