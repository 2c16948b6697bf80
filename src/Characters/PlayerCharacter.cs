/*
 * Player-controlled character built on the shared character base, adding rank, money, opinions,
 * activity tracking, decorations, defeated-enemy records, enhancements and hall-of-fame
 * bookkeeping. Awake runs the base setup and then replaces or adds the player-specific pieces,
 * including a limit-enforcing skill set and humanoid penalty and cover helpers, and subscribes to
 * rank promotions and hall-of-fame winner scores until OnDestroy. Combat rotation calls are
 * forwarded to the rank's rotation handler, defeats and endings become hall-of-fame entries, and
 * ResetToGameStart returns the character and its game-wide state to the starting data.
 */
using Vellezo.Rlcs.Battle.Score;
using Vellezo.Rlcs.Characters.Attributes;
using Vellezo.Rlcs.Characters.Decorations;
using Vellezo.Rlcs.Characters.Enhancement;
using Vellezo.Rlcs.Characters.Events;
using Vellezo.Rlcs.Characters.LimitsEnforcers;
using Vellezo.Rlcs.Characters.Ranks;
using Vellezo.Rlcs.Characters.Records;
using Vellezo.Rlcs.Characters.Relationships;
using Vellezo.Rlcs.Characters.Skills;
using Vellezo.Rlcs.Characters.Trackers;
using Vellezo.Rlcs.Characters.Anatomy;
using Vellezo.Rlcs.Combat.Settings;
using Vellezo.Rlcs.Common.Achievements;
using Vellezo.Rlcs.Dialogue;
using Vellezo.Rlcs.GameOver;
using Vellezo.Rlcs.HallOfFame;
using Vellezo.Rlcs.Inventory;
using Vellezo.Rlcs.Inventory.Penalties;
using Vellezo.Rlcs.Lull.Happenings;
using System;
using Vellezo.Rlcs.Management.Persistence.Data;
using Vellezo.Rlcs.Interface.Localization;
using UnityEngine;
using Vellezo.Rlcs.Characters.Workout;

namespace Vellezo.Rlcs.Characters
{
    [RequireComponent(typeof(IUsedHappenings))]
    public class PlayerCharacter : CharacterBehaviour, IPlayer
    {
        [Header("Player specific")]
        [SerializeField]
        private SkillsShortSwordComparison shortSwordComparison;
        [SerializeField]
        private CharacterLimitsSettings characterLimits;
        [SerializeField]
        private OpinionsInitializer opinionsIni;
        [SerializeField]
        private HumanoidBodyType body;
        [SerializeField]
        private PlayerRank rank;
        [SerializeField]
        private MoneyPouch money;
        [SerializeField]
        private StressRiskSettings overtrainingStressSettings;
        [SerializeField]
        private NarrationNoticeWriter narrationNoticeWriter;
        [SerializeField]
        [Tooltip("Generates a GameOver screen")]
        private GameOverGenerator gameOverGenerator;
        [SerializeField]
        [Tooltip("Hall of fame handler for the player")]
        private PlayerHallOfFameHandler hofHandler;

        [Header("Achievements notification")]
        [SerializeField]
        private PlayerBroadcaster broadcaster;
        [SerializeField]
        private NarrationReporter narrationReporter;

        private Opinions opinions;
        private ActivityTracker activityTracker;
        private InitialExercisableAttributes exercisableAttributesStartingValues;
        private IUsedHappenings usedHappenings;
        private IDecorationsCase decorationsCase;
        private VanquishedEnemiesListing defeatedEnemies;
        private PlayerEnhancement playerEnhancement;
        private ScoreMeter scoreMeter;
        /// <summary>
        /// Identifier string set by GenerateScrt through the hall-of-fame handler or restored by
        /// OverrideScrt; it stays null until one of them runs.
        /// </summary>
        private string scrt;

        public event EventHandler<DefeatEventArgs> Defeated;
        public event EventHandler<int> SurvivingFinalScore;
        public event EventHandler Died;
        public event EventHandler Won;


        public bool IsThePlayer => true;
        public bool MustReplaceAlliesOnRotation => rank.RotationHandler.MustReplaceAlliesOnRotation;
        public override IBody Body => body;
        public Opinions PlayerOpinions => opinions;
        public ActivityTracker ActivityTracker => activityTracker;
        public InitialExercisableAttributes ExercisableAttributesStartingValues => exercisableAttributesStartingValues;
        public IUsedHappenings UsedHappenings => usedHappenings;
        public PlayerRank Rank => rank;
        public NarrationNoticeWriter NarrationNoticeWriter => narrationNoticeWriter;
        public MoneyPouch Money => money;
        public ScoreMeter ScoreMeter => scoreMeter;
        public IDecorationsCase DecorationsCase => decorationsCase;
        public VanquishedEnemiesListing DefeatedEnemies => defeatedEnemies;
        public PlayerEnhancement PlayerEnhancement => playerEnhancement;
        public INarrationReporter NarrationReporter => narrationReporter;
        public IPlayerBroadcaster PlayerBroadcaster => broadcaster;
        public string Scrt => scrt;


        /// <summary>
        /// Fills the opinions created in Awake from the serialized initializer and the current
        /// attributes, then syncs the superior's name key with the rank.
        /// </summary>
        public void InitOpinions()
        {
            opinionsIni.InitOpinions(opinions, attributes);
            RefreshSuperiorName();
        }

        public void OverrideOpinions(SavedOpinions op)
        {
            opinions.OverrideOpinions(op);
        }

        /// <summary>
        /// Died is raised before the game over screen is generated, so subscribers run first.
        /// </summary>
        public void Die()
        {
            Died?.Invoke(this, null);
            gameOverGenerator.GenerateGameOver();
        }

        /// <summary>
        /// Returns the stored name as it is, without passing it through the localizer as the base
        /// version does.
        /// </summary>
        public override string GetLocalizedCharName(ILocalizer localizer)
        {
            return CharName;
        }

        /// <summary>
        /// The player has no description, so this always returns an empty string.
        /// </summary>
        public override string GetLocalizedCharDescription(ILocalizer translator)
        {
            return string.Empty;
        }

        /// <summary>
        /// Writes the field directly, with the same effect as OverrideCharName.
        /// </summary>
        public void SetPlayerName(string playerName)
        {
            charName = playerName;
        }

        /// <summary>
        /// Records the starting values of the exercisable attributes, so that they can be reverted to their initial values 
        /// during the game.
        /// </summary>
        /// <param name="attributesInitializer"></param>
        public void RegisterExercisableAttributesStartingValues(IAttributesInitializer attributesInitializer)
        {
            exercisableAttributesStartingValues = new InitialExercisableAttributes(attributesInitializer);
        }

        /// <summary>
        /// Creates a new ActivityTracker according to the settings.
        /// </summary>
        public void CreateActivityTracker()
        {
            var stressRiskCalculator = new StressRiskCalculator(overtrainingStressSettings);
            activityTracker = new ActivityTracker(this, stressRiskCalculator);
        }

        /// <summary>
        /// Order: defeat executors run, then a Killed hall-of-fame entry is recorded with the
        /// perpetrator's CharName as the cause-of-death key, and only then is Defeated raised.
        /// </summary>
        public void OnDefeat(ICharacter perpetrator)
        {
            RunOnDefeatExecutors();
            RegisterCauseOfDeath(perpetrator.CharName);
            Defeated?.Invoke(this, new DefeatEventArgs(this, perpetrator));
        }

        /// <summary>
        /// The three rotation methods forward this player to the rank's rotation handler;
        /// CurrentRotationEnd passes both the accepted and refused callbacks for the handler to
        /// invoke.
        /// </summary>
        public void BeforeCombatStart(int combatRotations)
        {
            rank.RotationHandler.PerformBeforeCombatStart(combatRotations, this);
        }

        public void CurrentRotationEnd(Action acceptedRotationCallback, Action refusedRotationCallback)
        {
            rank.RotationHandler.PerformEndRotation(acceptedRotationCallback, refusedRotationCallback, this);
        }

        public void NextRotationBegin()
        {
            rank.RotationHandler.PerformNextRotation(this);
        }

        /// <summary>
        /// Removing the player from play is handled as death, so it raises Died and generates the
        /// game over screen.
        /// </summary>
        public void RemoveFromGame()
        {
            Die();
        }

        /// <summary>
        /// Restores the starting baseline for a new game: stats healed and fully rested, attributes
        /// and skills reloaded from the serialized starting data, the inventory emptied and
        /// refilled with no weapon or armor overrides, and every game-wide tracker reset. Opinions
        /// are left as they are; ReinitializeDerivativeValues reinitializes them.
        /// </summary>
        public void ResetToGameStart()
        {
            // Baseline
            stats.Heal();
            stats.FullRest();
            attributes.OverrideAttributes(initialAttributes);
            skills.OverrideSkills(initialSkills);
            // Emptied first so InitInventory fills an empty inventory.
            inventory.ClearAll();
            InitInventory(null, null);
            // Game settings
            rank.ResetRank();
            money.ResetToInitial();
            activityTracker.ResetAll();
            usedHappenings.ClearAll();
            decorationsCase.Clear();
            defeatedEnemies.Clear();
            hofHandler.ResetEntry();
            playerEnhancement.Reset();
            // Utilities
            GenerateScrt();
        }

        /// <summary>
        /// InitOpinions reads the current attributes, so call this once attributes are final; stats
        /// are then restored from the serialized stat data.
        /// </summary>
        public void ReinitializeDerivativeValues()
        {
            InitOpinions();
            stats.RestoreAll(initialStats);
        }

        /// <summary>
        /// ScoreMeter is null until one is registered and again after ClearScoreMeter, so readers
        /// must check for null.
        /// </summary>
        public void RegisterScoreMeter(ScoreMeter scoreMeter)
        {
            this.scoreMeter = scoreMeter;
        }

        public void ClearScoreMeter()
        {
            scoreMeter = null;
        }

        /// <summary>
        /// Each Register method writes a hall-of-fame entry with a game-over reason and a
        /// localization key, which is empty for the demo-end and win endings.
        /// </summary>
        public void RegisterCauseOfDeath(string causeOfDeathLocKey)
        {
            hofHandler.GenerateHallOfFameEntry(this, SavedGameOverReason.Killed, causeOfDeathLocKey);
        }

        public void RegisterRetired(string lastCampaignLocKey)
        {
            hofHandler.GenerateHallOfFameEntry(this, SavedGameOverReason.Retired, lastCampaignLocKey);
        }

        public void RegisterEndDemo()
        {
            hofHandler.GenerateHallOfFameEntry(this, SavedGameOverReason.WonDemo, string.Empty);
        }

        public void RegisterWon()
        {
            // Won is raised before the entry is generated.
            Won?.Invoke(this, null);
            hofHandler.GenerateHallOfFameEntry(this, SavedGameOverReason.Won, string.Empty);
        }

        public bool IsHallofFameEntry(long entryTimestamp)
        {
            return hofHandler.IsHallofFameEntry(entryTimestamp);
        }

        public void HandleGameOverScreenClose()
        {
            hofHandler.HandleAfterGameOverScreen();
        }

        public void GenerateScrt()
        {
            scrt = hofHandler.GenerateNewScrt();
        }

        public void OverrideScrt(string scrt)
        {
            this.scrt = scrt;
        }

        protected override void Awake()
        {
            // Base Awake must run first: it builds the attributes, stats and inventory that the
            // helpers below wrap.
            base.Awake();
            // Initialization of utilities
            usedHappenings = GetComponent<IUsedHappenings>();
            // Setup of specific components
            skills = new PlayerSkillSet(initialSkills, shortSwordComparison, new CharacterLimitsEnforcer(characterLimits));
            // The skill set just above replaces the base's, adding the short-sword comparison and
            // a limits enforcer; the penalty applier and cover calculator are the humanoid
            // versions, with cover using the serialized body.
            attributes.EqPenaltyApplier = new HumanoidEqPenaltyApplier(inventory);
            inventory.AsideEq = new AsideEquipment();
            coverCalculator = new HumanoidCoverCalculator(body, Inventory);
            // The tracker receives this player; CreateActivityTracker can be called again later to
            // replace it with a fresh one.
            CreateActivityTracker();
            RegisterExercisableAttributesStartingValues(initialAttributes);
            // Opinions are only created here; InitOpinions or OverrideOpinions fills them.
            opinions = opinionsIni.MakeOpinions();
            decorationsCase = new DecorationsCase();
            defeatedEnemies = new VanquishedEnemiesListing();
            playerEnhancement = new PlayerEnhancement();
            // Both subscriptions are removed again in OnDestroy.
            rank.Promoted += Rank_Promoted;
            hofHandler.LegitWinnerScore += HofHandler_LegitWinnerScore;
            broadcaster.WirePlayer(this);
        }

        protected override void OnValidate()
        {
            base.OnValidate();
        }

        private void OnDestroy()
        {
            rank.Promoted -= Rank_Promoted;
            hofHandler.LegitWinnerScore -= HofHandler_LegitWinnerScore;
        }
        private void Rank_Promoted(object sender, RankEventArgs e)
        {
            RefreshSuperiorName();
        }

        /// <summary>
        /// Re-raises the score with the hall-of-fame handler as sender, not this player.
        /// </summary>
        private void HofHandler_LegitWinnerScore(object sender, int score)
        {
            SurvivingFinalScore?.Invoke(sender, score);
        }

        /// <summary>
        /// Does nothing while opinions are null, and writes the key only when it differs from the
        /// rank's current superior name.
        /// </summary>
        private void RefreshSuperiorName()
        {
            if (opinions != null && opinions.Superior.NameLocalizationKey != rank.CurrentSuperiorName)
            {
                opinions.Superior.NameLocalizationKey = rank.CurrentSuperiorName;
            }
        }
    }
}
