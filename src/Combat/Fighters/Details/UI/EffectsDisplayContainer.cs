/*
 * Spawns one effect button per active effect of a fighter under the container transform, looking
 * up each effect's icon and description key in the repository.
 */
using Vellezo.Rlcs.Combat.Fighters.Effects;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Fighters.Details.UI
{
    public class EffectsDisplayContainer : MonoBehaviour
    {
        [SerializeField] private EffectDataRepository effectsRepository;

        [SerializeField]
        [Tooltip("Button prefab used to display each active effect")]
        private EffectButton effectButtonPrefab;

        [SerializeField]
        [Tooltip("RectTransform of the element which will contain the effect buttons")]
        private RectTransform buttonsContainerTransform;

        public void DisplayEffects(IFighter fighter)
        {
            // The tracker computes current effects as soon as tracking starts. Its active set is
            // live and StopTracking empties it, so the loop must finish before that call.
            EffectTracker effectTracker = fighter.StartEffectsTracking();
            foreach (EffectType effect in effectTracker.GetActiveEffects())
            {
                EffectButton button = Instantiate(effectButtonPrefab, buttonsContainerTransform);
                button.InitEffectData(effectsRepository.GetEffect(effect));
            }
            // Removes the tracker's subscriptions to the fighter's fatigue, shield and turn
            // events.
            effectTracker.StopTracking();
        }

        private void OnValidate()
        {
            
        }
    }
}
