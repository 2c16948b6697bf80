/*
 * Shared base for player and non-player characters. It holds the serialized starting data, builds
 * the runtime attribute set, stat set and inventory in Awake, and looks up the sibling fighter,
 * action handler and defeat-by-player components. Subclasses extend Awake to create skills, the
 * equipment penalty applier and the cover calculator, so the Init methods and the properties
 * returning these objects work only after Awake has run. Defeat executors gathered through
 * AddOnDefeatExecutor are run by subclasses when the character is defeated.
 */
using Vellezo.Rlcs.Characters.Anatomy;
using Vellezo.Rlcs.Characters.Attributes;
using Vellezo.Rlcs.Characters.Defeat;
using Vellezo.Rlcs.Characters.Generators.Spawn.OnDefeat;
using Vellezo.Rlcs.Characters.Skills;
using Vellezo.Rlcs.Characters.Stats;
using Vellezo.Rlcs.Combat.ActionHandlers;
using Vellezo.Rlcs.Combat.Fighters;
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Equipment.Weapons;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Inventory;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Rlcs.Characters
{
    public abstract class CharacterBehaviour : MonoBehaviour
    {
        [SerializeField]
        protected DataAttributesInitializer initialAttributes;
        [SerializeField]
        protected SkillsData initialSkills;
        [SerializeField]
        protected StatsDataInitializer initialStats;
        [SerializeField]
        private InventoryInitializer invInitializer;

        [Space(10)]
        [SerializeField]
        protected string charName;
        [SerializeField]
        protected string charDescription;

        [SerializeField]
        private Sprite avatar;

        protected ISkillSet skills;
        protected IAttributeSet attributes;
        protected StatSet stats;
        protected CharInventory inventory;
        protected ICoverCalculator coverCalculator;
        /// <summary>
        /// Filled by AddOnDefeatExecutor and iterated in insertion order by RunOnDefeatExecutors;
        /// the list is created in Awake, so adding before Awake fails on a null collection.
        /// </summary>
        protected ICollection<IOnDefeatExecutor> onDefeatExecutors;


        private IFighter fighter;
        private IActionHandler actionHandler;
        private IDefeatByPlayerProcessor defeatByPlayerProcessor;
        /// <summary>
        /// Read by the base Awake to create the inventory from the body's natural parameters, so
        /// implementations must return a body before any subclass Awake code runs.
        /// </summary>
        public abstract IBody Body { get; }
        public string CharName { get => charName; set => charName = value; }
        public string CharDescription { get => charDescription; private set => charDescription = value; }
        public IAttributeSet Attributes => attributes;
        public ISkillSet Skills => skills;
        public StatSet Stats => stats;
        public CharInventory Inventory => inventory;
        public IFighter Fighter => fighter;
        public IActionHandler ActionHandler => actionHandler;
        public ICoverCalculator CoverCalculator => coverCalculator;
        public Sprite Avatar => avatar;
        public IDefeatByPlayerProcessor DefeatByPlayerProcessor => defeatByPlayerProcessor;


        public void InitAttributes(IAttributesInitializer attrIni)
        {
            attributes.OverrideAttributes(attrIni);
        }

        public void InitSkills(ISkillsInitializer skillsIni)
        {
            skills.OverrideSkills(skillsIni);
        }

        /// <summary>
        /// Null overrides are passed straight to the initializer; the player's reset calls this
        /// with both null.
        /// </summary>
        public void InitInventory(Weapon overrideWeapon, List<Armor> overrideArmors)
        {
            invInitializer.InitializeInventory(inventory, overrideWeapon, overrideArmors);
        }

        public void AddOnDefeatExecutor(IOnDefeatExecutor executor)
        {
            onDefeatExecutors.Add(executor);

        }

        public virtual string GetLocalizedCharName(ILocalizer translator)
        {
            return translator.LocalizeKey(CharName);
        }

        public virtual string GetLocalizedCharDescription(ILocalizer translator)
        {
            // A null or empty localization result becomes string.Empty, so callers never get null
            // back from this method.
            string localized = translator.LocalizeKey(CharDescription);
            return string.IsNullOrEmpty(localized) ? string.Empty : localized;
        }

        public void OverrideCharName(string name)
        {
            CharName = name;
        }

        public void OverrideCharDescription(string description)
        {
            CharDescription = description;
        }

        protected void RunOnDefeatExecutors()
        {
            foreach (var executor in onDefeatExecutors)
            {
                executor.Execute();
            }
        }

        protected virtual void Awake()
        {
            // Order matters: the stat set is built from the attribute set, and the inventory from
            // Body, so both must exist before these lines.
            attributes = new AttributeSet(initialAttributes);
            stats = new StatSet(attributes, initialStats);
            inventory = invInitializer.CreateInventory(Body.NaturalParameters);
            fighter = GetComponent<IFighter>();
            actionHandler = GetComponent<IActionHandler>();
            // Falls back to a null-object processor when GetComponent finds no such component on
            // this object.
            defeatByPlayerProcessor = GetComponent<IDefeatByPlayerProcessor>() ?? new NullDefeatByPlayerProcessor();
            onDefeatExecutors = new List<IOnDefeatExecutor>();
        }

        protected virtual void OnValidate()
        {
        }
    }
}
