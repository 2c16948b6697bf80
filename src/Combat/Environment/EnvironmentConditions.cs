/*
 * Designer-authored asset describing a combat environment: whether the space is enclosed, a slope
 * coefficient kept between 0 and 1 by the Inspector slider, and a localization key. An empty key
 * means no alert at combat start. Every value is read-only at runtime.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Environment
{
    [CreateAssetMenu(fileName = "EnvironmentConditions", menuName = "Rlcs/Combat/EnvironmentConditions")]
    public class EnvironmentConditions : ScriptableObject
    {
        [SerializeField]
        private bool isEnclosed;

        [SerializeField]
        [Range(0,1)]
        private float slopeCoefficient;

        [Space(10)]
        [SerializeField]
        [Tooltip("Description of the environment condition. Used to alert player on combat start. If no alert is required for this condition, it must be left empty.")]
        private string descriptionLocKey;

        public bool IsEnclosed => isEnclosed;
        public float SlopeCoefficient => slopeCoefficient;
        public string DescriptionLocKey => descriptionLocKey;
    }
}
