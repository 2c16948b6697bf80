/*
 * Holds a lull phase's configuration in the scene. Inspector fields are exposed read-only through
 * ILullInitData, and in Awake the component creates the lull prefab as its own child, passing
 * itself as the init data. The prefab reads these properties during that Awake call, so the fields
 * have to be filled in the inspector beforehand; nothing here changes them at runtime.
 */
using Vellezo.Rlcs.CustomFields;
using Vellezo.Rlcs.Lull.Happenings;
using Vellezo.Rlcs.Lull.Happenings.OpinionBased;
using Vellezo.Rlcs.Lull.Misc;
using Vellezo.Rlcs.Lull.Shop;
using Vellezo.Rlcs.Lull.Turns;

using UnityEngine;

namespace Vellezo.Rlcs.Lull
{
    public class LullInitializer : MonoBehaviour, ILullInitData
    {

        public ShopGenerator ShopGenerator => shopGenerator;

        public TurnInitLengthData TurnInitLengthData => turnInitLengthData;
        public ExtraDutyInitData ExtraPatrolInitData => extraPatrolInitData;
        public RandomHappeningSelector RandomHappeningSelector => randomHappeningSelector;
        public ForagingHappeningSelector ForagingHappeningSelector => foragingHappeningSelector;
        public TraitBasedHappeningSelector TraitBasedHappeningSelector => traitBasedHappeningSelector;
        public OpinionIncidentSelector OpinionIncidentSelector => opinionIncidentSelector;
        public string LullPartNumber => lullPartNumber;
        /// <summary>
        /// Only the scene name string leaves this class, so the move-on button loads the next scene
        /// by name.
        /// </summary>
        public string NextBattleInterludeScene => nextBattleInterludeScene.SceneName;

        [Header("Configurable data")]
        [Header("Shop")]
        [SerializeField] private ShopGenerator shopGenerator;

        [Header("Turn Runner")]
        [SerializeField] private TurnInitLengthData turnInitLengthData;

        [SerializeField, Header("Extra Patrol")]
        private ExtraDutyInitData extraPatrolInitData;

        [Header("Happening Selectors")]
        [SerializeField] private RandomHappeningSelector randomHappeningSelector;
        [SerializeField] private ForagingHappeningSelector foragingHappeningSelector;

        [SerializeField] private TraitBasedHappeningSelector traitBasedHappeningSelector;

        [SerializeField] private OpinionIncidentSelector opinionIncidentSelector;

        /// <summary>
        /// Appended after the localized fixed title prefix with a space between, so "3" shows as
        /// the prefix followed by " 3".
        /// </summary>
        [SerializeField, Tooltip("Variable part of the lull screen title")]
        private string lullPartNumber;


        [Header("Battle Scene")]
        [SerializeField] private SceneField nextBattleInterludeScene;

        [Space(10)]
        [Header("Lull prefab")]
        [SerializeField] private LullInitGateway lullPrefab;

        /// <summary>
        /// The factory uses this transform as the parent, so the spawned lull lives and is
        /// destroyed with this object.
        /// </summary>
        private void Awake()
        {
            LullFactory lullFactory = new LullFactory(lullPrefab, transform);
            lullFactory.MakeLull(this);
        }

        private void OnValidate()
        {

        }

    }
}
