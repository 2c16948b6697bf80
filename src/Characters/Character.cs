/*
 * Non-player character that takes its body, equipment-penalty applier and cover calculator from a
 * serialized type factory. Awake runs the base setup first, then builds the skill set and the
 * factory-made helpers around the inventory the base created. OnDefeat runs the registered defeat
 * executors before raising Defeated.
 */
using Vellezo.Rlcs.Characters.Anatomy;
using Vellezo.Rlcs.Characters.Events;
using Vellezo.Rlcs.Characters.Skills;
using Vellezo.Rlcs.Characters.TypeFactories;
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Characters
{
    public class Character : CharacterBehaviour, ICharacter
    {
        [SerializeField]
        [Tooltip("Builds components for a specifical character type (humanoid, animal, ecc)")]
        private CharacterTypeFactory characterTypeFactory;


        public event EventHandler<DefeatEventArgs> Defeated;


        public bool IsThePlayer => false;
        public override IBody Body => characterTypeFactory.Body;


        public void Die()
        {
        }


        public void RemoveFromGame()
        {
            if (gameObject != null)
            {
                Destroy(gameObject);
            }
        }

        public void OnDefeat(ICharacter perpetrator)
        {
            RunOnDefeatExecutors();
            Defeated?.Invoke(this, new DefeatEventArgs(this, perpetrator));
        }


        protected override void Awake()
        {
            base.Awake();
            skills = new SkillSet(initialSkills);
            // Must follow base.Awake, which creates the attributes and inventory these
            // factory-made helpers use.
            attributes.EqPenaltyApplier = characterTypeFactory.MakeEqPenaltyApplier(Inventory);
            coverCalculator = characterTypeFactory.MakeCoverCalculator(Inventory);
        }

        protected override void OnValidate()
        {
            base.OnValidate();
        }
    }
}
