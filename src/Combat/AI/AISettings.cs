/*
 * Gathers every behaviour setting the combat AI reads into one editor-made asset. Each conduct
 * field references a separate conduct asset, so one conduct asset can be shared by several
 * settings assets, and editing it changes all of them. Each conduct exposes only its own weighting
 * rule. Alongside them sits one plain number used to prune weak candidate actions. Weighting code,
 * such as ActionType.WeightCommand, receives this object and reads the values through the
 * read-only properties.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Combat.AI {
    /// <summary>
    /// Scriptable Object for Artificial Intelligence behaviour settings
    /// </summary>
    [CreateAssetMenu(fileName = "AISettings", menuName = "Rlcs/Combat/AI/Settings")]
    public class AISettings : ScriptableObject {
        [SerializeField, Tooltip("AI configuration relative to Recover actions")]
        private RecoverConduct recoverConduct;
        [SerializeField, Tooltip("AI configuration relative to respite conduct")]
        private RespiteConduct respiteConduct;
        /// <summary>
        /// Its Roulette check fails while the cooldown regulator reports a cooldown; otherwise it
        /// passes on a one-in-rarity roll.
        /// </summary>
        [SerializeField, Tooltip("AI configuration relative to regenerate action actions. These actions are not for humans. For example, a phalanx can regenerate (rally).")]
        private RouletteConduct regenerateConduct;
        [SerializeField, Tooltip("AI configuration relative to low risk actions")]
        private SimpleConduct cautiousConduct;
        [SerializeField, Tooltip("AI configuration relative to normal actions")]
        private ComplexConduct normalConduct;
        [SerializeField, Tooltip("AI configuration relative to high risk actions")]
        private ComplexConduct dangerousConduct;
        [SerializeField, Tooltip("AI configuration relative to armor protected opponents")]
        private ArmorConduct armorConduct;
        [SerializeField, Tooltip("AI configuration relative to the selection of a target among multiple opponents")]
        private OpponentChoiceConduct opponentChoiceConduct;

        [Space(10f)]
        [SerializeField, Tooltip("Any potential action whose weight is less than this proportion of the highest weight, will be discarded")]
        private float discardProportionThreshold;

        public RecoverConduct RecoverConduct => recoverConduct;

        public RespiteConduct RespiteConduct => respiteConduct;

        public RouletteConduct RegenerateConduct => regenerateConduct;

        public SimpleConduct CautiousConduct => cautiousConduct;

        public ComplexConduct NormalConduct => normalConduct;

        public ComplexConduct DangerousConduct => dangerousConduct;

        public ArmorConduct ArmorConduct => armorConduct;

        public OpponentChoiceConduct OpponentChoiceConduct => opponentChoiceConduct;

        public float DiscardProportionThreshold => discardProportionThreshold;

        private void OnValidate() {
        }
    }
}
