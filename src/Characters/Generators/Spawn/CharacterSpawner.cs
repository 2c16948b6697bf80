/*
 * Makes a fresh copy of a character template and alters it one optional step at a time: it
 * randomizes attributes and skills, sets up an inventory, applies damage taken before combat, and
 * attaches spawn and defeat behaviour. The settings are public properties that stay null unless
 * assigned, for example by AbstractSpawnedCharacter.SetCharacterSpawnerData. Each null setting
 * skips its step.
 */
using Vellezo.Rlcs.Characters.Attributes;
using Vellezo.Rlcs.Characters.Generators.Spawn.OnDefeat;
using Vellezo.Rlcs.Characters.Generators.Spawn.OnSpawn;
using Vellezo.Rlcs.Characters.Generators.Varieties;
using Vellezo.Rlcs.Characters.Skills;
using Vellezo.Rlcs.Rng;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Generators.Spawn
{
    /// <summary>
    /// Brings a character template into the game, altered by the data of the spawned character asset.
    /// </summary>
    public class CharacterSpawner
    {
        private Character character;

        public CharacterSpawner(Character character)
        {
            this.character = character;
        }

        public IAttributesVariety AttributesVariety { get; set; }
        public ISkillsVariety SkillsVariety { get; set; }
        public IPriorDamage PriorDamage { get; set; }
        public OnSpawnExecutorFactory OnSpawnExecutorFactory { get; set; }
        public OnDefeatExecutorFactory OnDefeatExecutorFactory { get; set; }

        public ICharacter Spawn()
        {
            // Object.Instantiate clones the template, so the steps below change the copy and not
            // the template asset.
            Character spawned = Object.Instantiate(character);

            if (AttributesVariety != null)
            {
                // The synthesizer is built on the clone's own attributes and replaces them with
                // values drawn from the variety.
                spawned.InitAttributes(new RandomAttributesSynthesizer(spawned.Attributes, AttributesVariety));
            }
            if (SkillsVariety != null)
            {
                spawned.InitSkills(new RandomSkillsSynthesizer(spawned.Skills, SkillsVariety));
            }
            spawned.InitInventory(null, null);

            if (PriorDamage != null)
            {
                // A single random generator serves all three damage kinds, which are applied in
                // the order health, stance, fatigue.
                IRandom random = RandomLocator.RandomGenerator;
                PriorDamage.ApplyHealthDamage(spawned.Stats, random);
                PriorDamage.ApplyStanceLoss(spawned.Stats, random);
                PriorDamage.ApplyFatigue(spawned.Stats, random);
            }
            if (OnSpawnExecutorFactory != null)
            {
                // The on-spawn executor runs at once on the new character, after any prior damage.
                // The on-defeat executor is only stored for later.
                OnSpawnExecutorFactory.MakeOnSpawnExecutor().ExecuteOnSpawn(spawned);
            }
            if (OnDefeatExecutorFactory != null)
            {
                spawned.AddOnDefeatExecutor(OnDefeatExecutorFactory.MakeOnDefeatExecutor());
            }
            return spawned;
        }
    }
}
