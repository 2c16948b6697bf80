/*
 * Everything combat and UI code reads from a character: name, attributes, skills, stats,
 * inventory, body, fighter and action handling. It also covers setup, localized name and
 * description text, and the defeat, death and removal hooks.
 */
using Vellezo.Rlcs.Characters.Anatomy;
using Vellezo.Rlcs.Characters.Attributes;
using Vellezo.Rlcs.Characters.Defeat;
using Vellezo.Rlcs.Characters.Events;
using Vellezo.Rlcs.Characters.Generators.Spawn.OnDefeat;
using Vellezo.Rlcs.Characters.Skills;
using Vellezo.Rlcs.Characters.Stats;
using Vellezo.Rlcs.Combat.ActionHandlers;
using Vellezo.Rlcs.Combat.Fighters;
using Vellezo.Rlcs.Equipment.Armors;
using Vellezo.Rlcs.Equipment.Weapons;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Inventory;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Rlcs.Characters {
    public interface ICharacter {
        /// <summary>
        /// Carries DefeatEventArgs, while OnDefeat receives the character responsible for the
        /// defeat.
        /// </summary>
        event EventHandler<DefeatEventArgs> Defeated;

        string CharName { get; }
        bool IsThePlayer { get; }
        IAttributeSet Attributes { get; }
        ISkillSet Skills { get; }
        StatSet Stats { get; }

        CharInventory Inventory { get; }
        IBody Body { get; }
        IFighter Fighter { get; }
        IActionHandler ActionHandler { get; }
        ICoverCalculator CoverCalculator { get; }
        IDefeatByPlayerProcessor DefeatByPlayerProcessor { get; }

        Sprite Avatar { get; }

        /// <summary>
        /// Attributes come from an IAttributesInitializer, the same contract that
        /// IAttributeSet.OverrideAttributes takes.
        /// </summary>
        void InitAttributes(IAttributesInitializer attrIni);
        void InitInventory(Weapon overrideWeapon, List<Armor> overrideArmors);
        string GetLocalizedCharName(ILocalizer translator);
        string GetLocalizedCharDescription(ILocalizer translator);
        void OverrideCharName(string name);

        void OnDefeat(ICharacter perpetrator);
        void AddOnDefeatExecutor(IOnDefeatExecutor executor);
        void Die();

        void RemoveFromGame();
    }
}
