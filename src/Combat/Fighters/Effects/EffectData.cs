/*
 * Editor-made asset linking one effect type to its icon and the localization key of its
 * description. The create-asset menu entry lets instances be made in the editor, and the
 * properties expose the values read-only.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Fighters.Effects
{
    [CreateAssetMenu(fileName = "EffectData", menuName = "Rlcs/Combat/Effect")]
    public class EffectData : ScriptableObject
    {
        [SerializeField] private EffectType effectType;

        [SerializeField] private Sprite icon;

        [SerializeField]
        [Tooltip("Localization key of the effect description")]
        private string description;

        public EffectType EffectType { get { return effectType; } }

        public Sprite Icon { get { return icon; } }

        public string DescriptionLocKey { get { return description; } }
    }
}
