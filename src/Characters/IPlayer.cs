/*
 * Extends a character with the player's career state: opinions, activity tracking, rank, money,
 * decorations, defeated enemies, enhancement, narration reporting and the current battle's score
 * meter. It also covers game flow, from rotations and combat start through death, retirement,
 * victory and the game-over screen.
 */
using Vellezo.Rlcs.Battle.Score;
using Vellezo.Rlcs.Characters.Attributes;
using Vellezo.Rlcs.Characters.Decorations;
using Vellezo.Rlcs.Characters.Enhancement;
using Vellezo.Rlcs.Characters.Ranks;
using Vellezo.Rlcs.Characters.Records;
using Vellezo.Rlcs.Characters.Relationships;
using Vellezo.Rlcs.Characters.Trackers;
using Vellezo.Rlcs.Common.Achievements;
using Vellezo.Rlcs.Dialogue;
using Vellezo.Rlcs.Inventory;
using Vellezo.Rlcs.Lull.Happenings;
using Vellezo.Rlcs.Management.Persistence.Data;
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Characters {
    public interface IPlayer : ICharacter {
        event EventHandler Died;
        event EventHandler Won;
        /// <summary>
        /// Carries an int value with the event, unlike Died and Won.
        /// </summary>
        event EventHandler<int> SurvivingFinalScore;

        Opinions PlayerOpinions { get; }
        ActivityTracker ActivityTracker { get; }
        InitialExercisableAttributes ExercisableAttributesStartingValues { get; }
        IUsedHappenings UsedHappenings { get; }
        /// <summary>
        /// ScoreMeter reads Rank.CurrentRank to pick the armilla it awards.
        /// </summary>
        PlayerRank Rank { get; }
        MoneyPouch Money { get; }
        IDecorationsCase DecorationsCase { get; }
        /// <summary>
        /// Paired with RegisterScoreMeter and ClearScoreMeter, which ScoreMeter calls from its
        /// Awake and OnDestroy.
        /// </summary>
        ScoreMeter ScoreMeter { get; }
        VanquishedEnemiesListing DefeatedEnemies { get; }
        PlayerEnhancement PlayerEnhancement { get; }
        INarrationReporter NarrationReporter { get; }
        IPlayerBroadcaster PlayerBroadcaster { get; }
        NarrationNoticeWriter NarrationNoticeWriter { get; }
        bool MustReplaceAlliesOnRotation { get; }
        string Scrt { get; }

        void CreateActivityTracker();
        void InitOpinions();
        void OverrideOpinions(SavedOpinions op);
        void RegisterExercisableAttributesStartingValues(IAttributesInitializer attributesInitializer);
        void SetPlayerName(string playerName);
        /// <summary>
        /// Takes one callback for an accepted rotation and one for a refused one.
        /// </summary>
        void CurrentRotationEnd(Action acceptedRotationCallback, Action refusedRotationCallback);
        void BeforeCombatStart(int combatRotations);
        void NextRotationBegin();
        void ResetToGameStart();
        void ReinitializeDerivativeValues();
        void RegisterScoreMeter(ScoreMeter scoreMeter);
        void ClearScoreMeter();
        void RegisterCauseOfDeath(string causeOfDeathLocKey);
        void RegisterRetired(string lastCampaignLocKey);
        void RegisterEndDemo();
        void RegisterWon();
        bool IsHallofFameEntry(long entryTimestamp);
        void HandleGameOverScreenClose();
        void GenerateScrt();
        /// <summary>
        /// GenerateScrt takes no input, while this method takes the value as a string; Scrt itself
        /// is read-only here.
        /// </summary>
        void OverrideScrt(string scrt);
    }
}
