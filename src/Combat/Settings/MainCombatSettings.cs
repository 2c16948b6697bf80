/*
 * Root combat settings asset that gathers the eight specialised settings assets. Each is assigned
 * in the inspector as its concrete ScriptableObject type and handed out only through its
 * interface, so consumers depend on the interfaces. A field left unassigned comes back as null
 * from its property.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Settings
{
    [CreateAssetMenu(fileName = "MainCombatSettings", menuName = "Rlcs/Combat/Settings/Main")]
    public class MainCombatSettings : ScriptableObject, IMainCombatSettings
    {
        [SerializeField] private ArmorBypassSettings armorBypassSettings;
        [SerializeField] private CharacterLimitsSettings characterLimitsSettings;
        [SerializeField] private SpatialSettings spatialSettings;
        [SerializeField] private StanceLossSettings stanceLossSettings;
        [SerializeField] private FatigueCostSettings fatigueCostSettings;
        [SerializeField] private RoundLimitsSettings roundLimitsSettings;
        [SerializeField] private RotationEnemySettings rotationEnemySettings;
        [SerializeField] private GainDivisorSettings gainDivisorSettings;
        /// <summary>
        /// Each property converts the concrete field to its interface implicitly, with no copying
        /// or validation.
        /// </summary>
        public IArmorBypassSettings ArmorBypassSettings => armorBypassSettings;
        public ICharacterLimitsSettings CharacterLimitsSettings => characterLimitsSettings;
        public ISpatialSettings SpatialSettings => spatialSettings;
        public IStanceLossSettings StanceLossSettings => stanceLossSettings;
        public IFatigueCostSettings FatigueCostSettings => fatigueCostSettings;
        public IRoundLimitsSettings RoundLimitsSettings => roundLimitsSettings;
        public IRotationEnemySettings RotationEnemySettings => rotationEnemySettings;
        public IGainDivisorSettings GainDivisorSettings => gainDivisorSettings;

        private void OnValidate()
        {
        }
    }
}
