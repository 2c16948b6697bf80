/*
 * Builds the per-turn health recovery and gives it a new InfectionRisk built from the infection
 * settings.
 */
namespace Vellezo.Rlcs.Lull.Recovery {
  public class HealthRecoveryFactory {
    public IHealthRecovery MakeHealthRecoveryOnTurn(
          HealthRecoverySettings recoverySettings,
          InfectionRiskSettings infectionSettings) {
      return new LullTurnHealthRecovery(recoverySettings, new InfectionRisk(infectionSettings));
    }
  }
}
