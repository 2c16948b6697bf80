/*
 * Applies this character's configured PlayerGain when the player defeats it, in three variants: a
 * solo defeat, a shared defeat and a defeat of a wounded foe. Each variant records the defeated
 * name key and score in the player's DefeatedEnemies. It then applies the gain through
 * PlayerGainApplier and passes that same gain to the feedback producer, so the reported numbers
 * match the applied ones.
 */
using UnityEngine;
using Vellezo.Rlcs.Combat.Settings;

namespace Vellezo.Rlcs.Characters.Defeat
{
    public class DefeatByPlayerProcessor : MonoBehaviour, IDefeatByPlayerProcessor
    {
        [Tooltip("Player values alteration when he defeats this character")]
        [SerializeField] private PlayerGain gains;

        public void Process(IPlayer player, string defeatedNameLocKey, IDefeatedByPlayerFeedback feedbackProducer)
        {
            player.DefeatedEnemies.AddVanquished(defeatedNameLocKey, gains.Score);

            PlayerGainApplier.Apply(player, gains);

            feedbackProducer.ProduceFeedback(player, gains);
        }

        public void ProcessShared(IPlayer player, string defeatedNameLocKey, IDefeatedByPlayerFeedback feedbackProducer, IGainDivisorSettings divisorSettings)
        {
            // The asset is wrapped in a PlayerGainDivisor, not changed. For example, score 10 with
            // divisor 4 records ceil(2.5) = 3.
            IPlayerGain gain = new PlayerGainDivisor(gains, divisorSettings.SharedKillDivisor);
            player.DefeatedEnemies.AddSharedVanquished(defeatedNameLocKey, gain.Score);

            PlayerGainApplier.Apply(player, gain);

            feedbackProducer.ProduceFeedback(player, gain);
        }

        public void OverrideGains(PlayerGain newGains)
        {
            gains = newGains;
        }

        public void ProcessWounded(IPlayer player, string defeatedNameLocKey, IDefeatedByPlayerFeedback feedbackProducer, IGainDivisorSettings divisorSettings)
        {
            IPlayerGain gain = new PlayerGainDivisor(gains, divisorSettings.WoundedDivisor);
            player.DefeatedEnemies.AddWoundedVanquished(defeatedNameLocKey, gain.Score);

            PlayerGainApplier.Apply(player, gain);

            feedbackProducer.ProduceFeedback(player, gain);
        }

        private void OnValidate()
        {
        }
    }
}
