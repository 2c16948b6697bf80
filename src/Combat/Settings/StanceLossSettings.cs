/*
 * Asset holding min/max stance-loss bounds for five events: attacker missed, feint, knockdown,
 * knockdown missed, and unprepared after a failed throw. It also holds three resist coefficients,
 * for a resisted feint and for the defender and attacker sides of a resisted knockdown. Only
 * getters are exposed. Whether min is at most max, and how the bounds are rolled, are left to the
 * asset and its callers.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Settings
{
    [CreateAssetMenu(fileName = "StanceLossSettings", menuName = "Rlcs/Combat/Settings/StanceLoss")]
    public class StanceLossSettings : ScriptableObject, IStanceLossSettings
    {
        [Header("Attacker missed")]
        [SerializeField]
        private float attackerMissedLossMin;
        [SerializeField]
        private float attackerMissedLossMax;
        [Space(10), Header("Feint")]
        [SerializeField]
        private float feintLossMin;
        [SerializeField]
        private float feintLossMax;

        [Space(10), Header("Knockdown")]
        [SerializeField]
        private float knockdownLossMin;
        [SerializeField]
        private float knockdownLossMax;

        [Space(10), Header("Knockdown missed")]
        [SerializeField]
        private float knockdownMissedLossMin;
        [SerializeField]
        private float knockdownMissedLossMax;

        /// <summary>
        /// Despite the name not ending in Loss, these bounds follow the same min/max pattern as the
        /// other stance-loss pairs.
        /// </summary>
        [Space(10), Header("Unprepared after failed throw")]
        [SerializeField]
        private float unpreparedAfterThrowMin;
        [SerializeField]
        private float unpreparedAfterThrowMax;

        [Space(10), Header("Resist coefficients")]
        [SerializeField, Range(0, 1)]
        private float feintResistedCoeff;
        [SerializeField, Range(0, 1)]
        private float knockdownResistedDefenderCoeff;
        [SerializeField, Range(0, 1)]
        private float knockdownResistedAttackerCoeff;

        public float AttackerMissedLossMin => attackerMissedLossMin;
        public float AttackerMissedLossMax => attackerMissedLossMax;
        public float FeintLossMin => feintLossMin;
        public float FeintLossMax => feintLossMax;
        public float KnockdownLossMin => knockdownLossMin;
        public float KnockdownLossMax => knockdownLossMax;
        public float KnockdownMissedLossMin => knockdownMissedLossMin;
        public float KnockdownMissedLossMax => knockdownMissedLossMax;
        public float UnpreparedAfterThrowMin => unpreparedAfterThrowMin;
        public float UnpreparedAfterThrowMax => unpreparedAfterThrowMax;
        public float FeintResistedCoeff => feintResistedCoeff;
        public float KnockdownResistedDefenderCoeff => knockdownResistedDefenderCoeff;
        public float KnockdownResistedAttackerCoeff => knockdownResistedAttackerCoeff;
    }
}
