/*
 * Wraps InfectionRiskSettings and applies its at-risk test to the player's current stats.
 */
namespace Vellezo.Rlcs.Lull.Recovery {
  using Vellezo.Rlcs.Characters;

  public class InfectionRisk {
    private InfectionRiskSettings settings;

    public InfectionRisk(InfectionRiskSettings settings) {
      this.settings = settings;
    }

    public void PerformInfectionRisk(IPlayer player) {
      settings.IsAtRisk(player.Stats);
    }
  }
}
