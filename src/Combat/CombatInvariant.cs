/*
 * Groups the scene-wide collaborators a combat needs that stay the same from one combat to the
 * next. These are the combat UI, the player, main settings, loot processing, the multi-action
 * checker, and factories for first-throw performing, first-throw consequences and rotations-past
 * handling. CombatMaker builds one instance in Awake from its serialized fields. It hands that
 * same instance to every Combat it creates, so all combats share these references.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Characters.Checks;
using Vellezo.Rlcs.Combat.Looting;
using Vellezo.Rlcs.Combat.PreliminaryLosses;
using Vellezo.Rlcs.Combat.Rotation;
using Vellezo.Rlcs.Combat.Settings;
using Vellezo.Rlcs.Combat.UI;

namespace Vellezo.Rlcs.Combat
{
    public class CombatInvariant
    {
        private CombatUI combatUI;
        private IPlayer player;
        private IMainCombatSettings mainSettings;
        private ILootProcessor lootProcessor;
        private IMultiActionChecker multiActionChecker;
        private FirstThrowPerformerFactory firstThrowPerformerFactory;
        private RotationsPastApplierFactory rotationsPastApplierFactory;
        private FirstThrowConsequenceApplierFactory firstThrowConsequenceApplierFactory;

        /// <summary>
        /// Stores the references exactly as given, with no null checks. A missing inspector
        /// assignment in CombatMaker arrives here as null and only shows up when a combat reads it.
        /// </summary>
        public CombatInvariant(CombatUI combatUI, IPlayer player, IMainCombatSettings mainSettings, ILootProcessor lootProcessor, 
            IMultiActionChecker multiActionChecker, FirstThrowPerformerFactory firstThrowPerformerFactory, 
            FirstThrowConsequenceApplierFactory firstThrowConsequenceApplierFactory, RotationsPastApplierFactory rotationsPastApplierFactory)
        {
            CombatUI = combatUI;
            Player = player;
            MainSettings = mainSettings;
            LootProcessor = lootProcessor;
            MultiActionChecker = multiActionChecker;
            FirstThrowPerformerFactory = firstThrowPerformerFactory;
            FirstThrowConsequenceApplierFactory = firstThrowConsequenceApplierFactory;
            RotationsPastApplierFactory = rotationsPastApplierFactory;
        }

        /// <summary>
        /// The setters are private, so the references are fixed once the constructor has run, and
        /// every holder of this instance sees the same objects.
        /// </summary>
        public CombatUI CombatUI { get => combatUI; private set => combatUI = value; }
        public IPlayer Player { get => player; private set => player = value; }
        public IMainCombatSettings MainSettings { get => mainSettings; private set => mainSettings = value; }
        public ILootProcessor LootProcessor { get => lootProcessor; private set => lootProcessor = value; }
        public IMultiActionChecker MultiActionChecker { get => multiActionChecker; private set => multiActionChecker = value; }
        public FirstThrowPerformerFactory FirstThrowPerformerFactory { get => firstThrowPerformerFactory; private set => firstThrowPerformerFactory = value; }
        public RotationsPastApplierFactory RotationsPastApplierFactory { get => rotationsPastApplierFactory; private set => rotationsPastApplierFactory = value; }
        public FirstThrowConsequenceApplierFactory FirstThrowConsequenceApplierFactory { get => firstThrowConsequenceApplierFactory; private set => firstThrowConsequenceApplierFactory = value; }
    }
}
