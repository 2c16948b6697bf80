/*
 * Shows an icon for each effect active on a loaded fighter. LoadFighter starts the fighter's
 * effect tracking, adds icons for effects already active, and then follows activation and
 * deactivation events. UnloadFighter detaches those handlers, stops tracking and destroys the
 * icons. The icon map is created in Awake and holds one icon per effect type, and UnloadFighter
 * expects an earlier LoadFighter.
 */
using Vellezo.Rlcs.Combat.Fighters;
using Vellezo.Rlcs.Combat.Fighters.Effects;
using Vellezo.Rlcs.Combat.CustomEvents;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace Vellezo.Rlcs.Combat.UI.Effects
{
    [RequireComponent(typeof(GridLayoutGroup))]
    [RequireComponent(typeof(RectTransform))]
    public class EffectsDisplay : MonoBehaviour
    {
        [SerializeField]
        private EffectDataRepository effectsRepository;

        [SerializeField]
        [Tooltip("Prefab for the effect icons to be displayed")]
        private EffectIcon iconPrefab;


        private EffectTracker currentTracker;
        /// <summary>
        /// Holds at most one icon per effect type, and is the only record of which icons exist.
        /// </summary>
        private Dictionary<EffectType, EffectIcon> currentIcons;


        public void LoadFighter(IFighter fighter)
        {
            currentTracker = fighter.StartEffectsTracking();

            // Prime the effects
            foreach (var effect in currentTracker.GetActiveEffects())
            {
                AddEffect(effect);
            }

            // Priming comes first, and AddEffect ignores types already present, so an effect
            // reported both ways gets one icon.
            currentTracker.EffectActivated += Tracker_EffectActivated;
            currentTracker.EffectDeactivated += Tracker_EffectDeactivated;
        }


        public void UnloadFighter()
        {
            currentTracker.EffectActivated -= Tracker_EffectActivated;
            currentTracker.EffectDeactivated -= Tracker_EffectDeactivated;

            currentTracker.StopTracking();
            currentTracker = null;

            // Destroy all the icons remaining.
            foreach (var icon in currentIcons.Values)
            {
                Destroy(icon.gameObject);
            }

            currentIcons.Clear();
        }


        public void AdjustForEnemy()
        {
            // Flip anchors
            RectTransform myRect = GetComponent<RectTransform>();
            // Mirrors the display to the right side. The x anchors and pivot go to 1 and the x
            // offset is negated, so an anchored position of (20, 5) becomes (-20, 5).
            myRect.anchorMax = new Vector2(1, myRect.anchorMax.y);
            myRect.anchorMin = new Vector2(1, myRect.anchorMin.y);
            myRect.pivot = new Vector2(1, myRect.pivot.y);
            myRect.anchoredPosition = new Vector2(-myRect.anchoredPosition.x, myRect.anchoredPosition.y);

            GridLayoutGroup grid = GetComponent<GridLayoutGroup>();
            // Icons then fill from the lower right corner, matching the mirrored anchor.
            grid.startCorner = GridLayoutGroup.Corner.LowerRight;
        }


        // Unity methods ///////////////////////////////////////////////////////////////

        private void Awake()
        {
            currentIcons = new Dictionary<EffectType, EffectIcon>();
        }


        private void OnValidate()
        {
        }


        // Class methods ///////////////////////////////////////////////////////////////
        private void Tracker_EffectActivated(object sender, EffectEventArgs e)
        {
            AddEffect(e.EffectType);
        }


        private void Tracker_EffectDeactivated(object sender, EffectEventArgs e)
        {
            RemoveEffect(e.EffectType);
        }


        private void AddEffect(EffectType effect)
        {
            if (currentIcons.ContainsKey(effect))
            {
                return;
            }

            EffectData effectData = effectsRepository.GetEffect(effect);

            // An effect type with no repository entry gets no icon and is logged as an error.
            if (effectData == null)
            {
                Debug.LogError("No effect data  was found for type " + effect);
                return;
            }

            EffectIcon icon = Instantiate(iconPrefab, transform);
            icon.SetIcon(effectData);

            currentIcons.Add(effect, icon);
        }


        private void RemoveEffect(EffectType effect)
        {
            // Deactivating an effect that has no icon, such as one whose data was missing, does
            // nothing.
            if (currentIcons.ContainsKey(effect))
            {
                EffectIcon icon = currentIcons[effect];
                currentIcons.Remove(effect);
                Destroy(icon.gameObject);
            }
        }
    }
}
