/*
 * Runs one combat from the opening throw to the final narration. Nearly every step ends by handing
 * a callback to the UI, a UI synchronizer or an event, so control moves as a chain of callbacks
 * rather than as one loop. The first throw starts the setup. The turn handler then raises round,
 * defeat and rotation events. Each rotation clears the enemies, spawns new ones and builds a fresh
 * turn handler. CombatContext holds the spawners, the combat type and the round-limit check that
 * this class reads throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Vellezo.Rlcs.Dialogue;
using Vellezo.Rlcs.Combat.UI;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Fighters;
using Vellezo.Rlcs.Combat.CustomEvents;
using Vellezo.Rlcs.Characters.Defeat;
using Vellezo.Rlcs.Combat.Settings;
using Vellezo.Rlcs.Characters.Generators.Spawn;
using Vellezo.Rlcs.Combat.Looting;
using Vellezo.Rlcs.Combat.PreliminaryLosses;
using Vellezo.Rlcs.Combat.Looting.Display;
using Vellezo.Rlcs.Combat.Timers;
using Vellezo.Rlcs.Combat.ActionHandlers;
using Vellezo.Rlcs.Combat.Sync;
using Vellezo.Rlcs.Combat.Rotation;
using Vellezo.Rlcs.Combat.Environment;
using Vellezo.Rlcs.Management;
using Vellezo.Rlcs.Management.Alerts;
using Vellezo.Rlcs.Characters.Checks;

namespace Vellezo.Rlcs.Combat {
	public class Combat {
		public static event EventHandler Started;
		public static event EventHandler Finished;
		// Optimization / convenience
		private CombatUI combatUI;
		private IPlayer player;
		private IMainCombatSettings mainSettings;
		private IMultiActionChecker multiActionChecker;
		private ILootProcessor lootProcessor;
		// Variables
		private CombatContext context;
		private FirstThrowPerformerFactory firstThrowPerformerFactory;
		private IRotationsPastApplier rotationsPastApplier;
		private IFirstThrowConsequenceApplier firstThrowConsequenceApplier;
		/// <summary>
		/// Count of rotations already used. It is increased when the UI reports a rotation ready
		/// and may be decreased again by RotationAdjust.
		/// </summary>
		private int rotation;
		/// <summary>
		/// Rotation cap taken from the context data. A value of 0 or less means no rotation limit,
		/// because the check in CombatUI_RotationReady is skipped.
		/// </summary>
		private int maxRotations;
		/// <summary>
		/// Share of a rotation built up by choosing to keep fighting. Once it reaches 1 it resets,
		/// and the rotation then counts.
		/// </summary>
		private float rotationFraction;
		private CombatUISyncHandler uiSyncronizer;
		/// <summary>
		/// Each Side stores its opponents, so playerSide.Opponents holds the enemies and
		/// enemySide.Opponents holds the allies plus the player.
		/// </summary>
		private Side playerSide;
		private Side enemySide;
		/// <summary>
		/// Queue of replacement fighters that are held back until the next round start lets them
		/// in.
		/// </summary>
		private EntryLine entryLine;
		private CombatFiguresCounter figuresCounter;
		private TurnHandler turnHandler;
		private ILoot loot;
		/// <summary>
		/// Collects defeated non-player fighters during the combat and scraps them all when the
		/// combat closes.
		/// </summary>
		private DefeatedScrapper defeatedScrapper;


		/// <summary>
		/// All collaborators must be assigned before StartCombat runs, because the first throw can
		/// finish and call InitializeCombat through its event.
		/// </summary>
		public Combat(CombatContext context, CombatInvariant invariantComponents) {
			// Requirements
			this.context = context;
			this.combatUI = invariantComponents.CombatUI;
			this.player = invariantComponents.Player;
			this.mainSettings = invariantComponents.MainSettings;
			this.lootProcessor = invariantComponents.LootProcessor;
			this.multiActionChecker = invariantComponents.MultiActionChecker;
			this.firstThrowPerformerFactory = invariantComponents.FirstThrowPerformerFactory;
			this.rotationsPastApplier = invariantComponents.RotationsPastApplierFactory.MakeRotationsPastApplier(context.CombatType, mainSettings.RotationEnemySettings);
			this.firstThrowConsequenceApplier = invariantComponents.FirstThrowConsequenceApplierFactory.MakeFirstThrowApplier(context.CombatType);

			// Variables
			this.maxRotations = context.ContextData.Rotations;
			this.rotation = 0;
			this.rotationFraction = 0f;
			this.entryLine = new EntryLine();
			this.uiSyncronizer = new CombatUISyncHandler ();
			this.loot = this.context.ContextData.CombatEndLootMaker.MakeLoot ();
			this.defeatedScrapper = new DefeatedScrapper ();
			this.figuresCounter = new CombatFiguresCounter();

			// Starting from the constructor means a combat begins as soon as it is created.
			StartCombat();
		}

		private void StartCombat() {
			Started?.Invoke (null, null);

			// The handlers are subscribed before PerformFirstThrow so that a result the performer
			// raises at once is not missed.
			IFirstThrowPerformer firstThrowPerformer = firstThrowPerformerFactory.MakeFirstThrowPerformer(context.ContextData.FirstThrow, context.CombatType);
			firstThrowPerformer.FirstThrowIsFinished += FirstThrowPerformer_FirstThrowIsFinished;
			firstThrowPerformer.FirstThrowKill += FirstThrowPerformer_FirstThrowKill;
			firstThrowPerformer.FirstThrowForcedFallback += FirstThrowPerformer_FirstThrowForcedFallback;
			firstThrowPerformer.PerformFirstThrow(player);
		}

		/// <summary>
		/// Runs only after the first throw finishes. Its order matters: the Side objects must exist
		/// before PrepareAllParticipants hands them to fighters, and the turn handler is made last,
		/// once every participant is prepared.
		/// </summary>
		private void InitializeCombat() {
			ICollection<ICharacter> enemies = SpawnFighter(context.EnemySpawner);
			ICollection<ICharacter> allies = SpawnFighter(context.AllySpawner);
			// Consequences recorded during the first throw are applied to the freshly spawned
			// enemies before they join a side.
			firstThrowConsequenceApplier.ApplyConsequences(enemies);
			MakePlayerSide(enemies, context.ContextData.EnvironmentPlayer);
			// The enemy side's opponents are the allies plus the player, combined with Union so
			// the player appears only once.
			MakeEnemySide(allies.Union(new IPlayer[] { player }).ToList(), context.ContextData.EnvironmentEnemy);
			PrepareAllParticipants(enemies, allies);
			PrepareCombatUI (enemies, allies);

			player.BeforeCombatStart (context.ContextData.Rotations);

			MakeTurnHandler(enemies, allies);
			// The throwing phase of the turn handler starts the turn cycle, which later raises
			// StartRound, FighterDefeated and rotation events.
			turnHandler.ThrowingPhase(player, context);
			combatUI.HighlightHighGround(context.ContextData.EnvironmentPlayer.DescriptionLocKey);
		}

		/// <summary>
		/// Reaching the round limit ends the combat as a non-defeat for the player, after wounded
		/// enemies are processed. Any timed spawns for that round are not produced.
		/// </summary>
		private void StartRound(int roundNumber) {
			figuresCounter.SetRounds(roundNumber);
			if (context.CheckRoundLimitReached(roundNumber)) {
				StopTurnHandler();
				SyncedProcessWoundedBeforeCombatEnd(() => CloseCombatForUI(false));
				return;
			}
			if (context.CheckRoundLimitAlmostReached(roundNumber, mainSettings.RoundLimitsSettings)) {
				combatUI.UrgeEndNear();
			}
			defeatedScrapper.RoundStarted ();
			ProcessTimedSpawning(roundNumber);
		}

		/// <summary>
		/// Timed spawns are created and added to the sides first. If any exist, the UI shows them,
		/// and reinforcements are processed only through the synchronizer's callback. Otherwise
		/// reinforcements are processed at once.
		/// </summary>
		private void ProcessTimedSpawning(int roundNumber) {
			IEnumerable<TimedSpawn> enemyTimedSpawn = ProduceTimedSpawns(context.EnemySpawner, enemySide, playerSide, roundNumber);
			IEnumerable<TimedSpawn> allyTimedSpawn = ProduceTimedSpawns(context.AllySpawner, playerSide, enemySide, roundNumber);
			if (enemyTimedSpawn.Any() || allyTimedSpawn.Any()) {
				var timedSpawnSync = new TimedSpawnSynchronizer(combatUI, enemyTimedSpawn, allyTimedSpawn, roundNumber, ProcessReinforcements);
				uiSyncronizer.CurrentSynchronizer = timedSpawnSync;
				uiSyncronizer.RunSyncedOperation();
			} else {
				ProcessReinforcements(roundNumber);
			}
		}

		/// <summary>
		/// In round 1, or when the entry line holds nobody, the turn simply continues. Otherwise
		/// every queued replacement enters the turn handler and the side it fights against, and the
		/// UI shows the substitution before the turn runs.
		/// </summary>
		private void ProcessReinforcements(int roundNumber) {
			if (roundNumber == 1 || (!entryLine.HasEnemies && !entryLine.HasAllies)) {
				uiSyncronizer.CurrentSynchronizer = new ImmediateTurnRunSynchronizer (turnHandler);
			} else {
				var reinforcementSync = new SubstitutionSynchronizer(combatUI, turnHandler);
				Queue<ICharacter> reinforcements = entryLine.LetInReplacements();
				while (reinforcements.Count > 0) {
					ICharacter reinforcement = reinforcements.Dequeue();
					turnHandler.EnterTheFray(reinforcement);
					// Only enemies get the Defeated listener, because only their defeats can award
					// gains to the player through ProcessPlayerKill.
					if (IsFoe(reinforcement.Fighter)) {
						reinforcement.Defeated += Enemy_Defeated;
						playerSide.Opponents.Add(reinforcement);
						reinforcementSync.AddEnemySubstitute(reinforcement);
					} else {
						enemySide.Opponents.Add(reinforcement);
						reinforcementSync.AddAllySubstitute(reinforcement);
					}
				}
				uiSyncronizer.CurrentSynchronizer = reinforcementSync;
			}
			uiSyncronizer.RunSyncedOperation();
		}

		/// <summary>
		/// Each spawned character is prepared for its own side, given the context, added to the
		/// opponents of the opposite side and entered into the turn handler. This needs turnHandler
		/// to exist, so it can only run after MakeTurnHandler.
		/// </summary>
		private IEnumerable<TimedSpawn> ProduceTimedSpawns(Spawner spawner, Side spawningSide, Side oppositeSide, int roundNumber) {
			IEnumerable<TimedSpawn> spawns = spawner.TimedSpawnersForThisRound(roundNumber);
			foreach (var timedSpawn in spawns) {
				foreach (var character in timedSpawn.Spawn) {
					character.Fighter.PrepareForCombat(spawningSide);
					SetContextInfo(character.ActionHandler, context);
					oppositeSide.Opponents.Add(character);
					turnHandler.EnterTheFray(character);
					if (IsFoe(character.Fighter)) {
						character.Defeated += Enemy_Defeated;
					}
				}
			}
			return spawns;
		}

		/// <summary>
		/// Requires playerSide and enemySide to be built already, since each fighter receives its
		/// Side here. Only enemies are subscribed to Enemy_Defeated.
		/// </summary>
		private void PrepareAllParticipants(ICollection<ICharacter> enemies, ICollection<ICharacter> allies) {
			SetSide(player.Fighter, playerSide);
			foreach (ICharacter ally in allies) {
				SetSide(ally.Fighter, playerSide);
			}
			foreach (ICharacter enemy in enemies) {
				enemy.Defeated += Enemy_Defeated;
				SetSide(enemy.Fighter, enemySide);
			}
			SetContextInfo(player.ActionHandler, context);
			SetContextInfo(allies, context);
			SetContextInfo(enemies, context);

		}

		private void PrepareCombatUI(ICollection<ICharacter> enemies, ICollection<ICharacter> allies) {
			combatUI.SetSidesInfo(playerSide, enemySide);
			combatUI.StartCombat(player, enemies, allies);

		}

		/// <summary>
		/// Makes a new handler each time it is called, once at setup and once per rotation, and
		/// subscribes the four handlers that StopTurnHandler later removes.
		/// </summary>
		private void MakeTurnHandler(ICollection<ICharacter> enemies, ICollection<ICharacter> allies) {
			turnHandler = new TurnHandler(player, enemies, allies, multiActionChecker);
			// A round limit is rolled only for combats with rotations. For example, Rotations 0
			// means no round limit is set on the handler.
			if (context.ContextData.Rotations > 0) {
				turnHandler.SetRoundLimit(mainSettings.RoundLimitsSettings.RollTurnLength (Rng.RandomLocator.RandomGenerator),
					mainSettings.RoundLimitsSettings.UrgeRoundsLeft);
			}
			turnHandler.StartRound += TurnHandler_StartRound;
			turnHandler.Rotation += TurnHandler_Rotation;
			turnHandler.AlmostRotation += TurnHandler_AlmostRotation;
			turnHandler.FighterDefeated += TurnHandler_FighterDefeated;
		}

		private ICollection<ICharacter> SpawnFighter(Spawner spawner) {
			return spawner.Spawn();
		}

		private void ClearEnemyDefeatedListener() {
			foreach (ICharacter enemy in playerSide.Opponents) {
				enemy.Defeated -= Enemy_Defeated;
			}
		}

		private void ClearEnemies() {
			foreach (ICharacter enemy in playerSide.Opponents) {
				enemy.RemoveFromGame();
			}
			playerSide.Opponents.Clear();
		}

		/// <summary>
		/// GetAlliesFromEnemySide returns a separate list, so removing from enemySide.Opponents
		/// while iterating it is allowed. The player is never removed because it is filtered out.
		/// </summary>
		private void ClearAllies() {
			ICollection<ICharacter> allies = GetAlliesFromEnemySide();
			for (int i = allies.Count - 1; i >= 0; i--) {
				ICharacter ally = allies.ElementAt(i);
				enemySide.Opponents.Remove(ally);
				ally.RemoveFromGame();
			}
		}

		/// <summary>
		/// If allies are kept across rotations, allies still waiting in the entry line move
		/// straight into enemySide.Opponents so they fight in the next rotation. Otherwise every
		/// queued fighter is dropped.
		/// </summary>
		private void ClearQueuesOnRotation() {
			if (!player.MustReplaceAlliesOnRotation && entryLine.HasAllies) {
				foreach (ICharacter ally in entryLine.ClearAllPreservingAllies()) {
					enemySide.Opponents.Add(ally);
				}
			} else {
				entryLine.ClearAll();
			}
		}

		private void ClearQueuesOnCombatEnd() {
			entryLine.ClearAll();
		}

		/// <summary>
		/// The player decides between falling back and keeping fighting. Both paths process the
		/// wounded, close the UI and then run ClearAfterRotation with the matching flag.
		/// </summary>
		private void CloseRotation() {
			player.CurrentRotationEnd(() => RotationFallback(), () => RotationKeepFighting());
		}

		private void RotationFallback() {
			SyncedProcessWoundedBeforeCombatEnd(() => {
				Action callback = ClearAfterRotationFallBack;
				combatUI.FinishCombat(callback);
			});
		}

		private void RotationKeepFighting() {
			SyncedProcessWoundedBeforeCombatEnd(() => {
				Action callback = ClearAfterRotationKeepFighting;
				combatUI.FinishCombat(callback);
			});
		}

		private void ClearAfterRotationFallBack() {
			ClearAfterRotation(true);
		}

		private void ClearAfterRotationKeepFighting() {
			ClearAfterRotation(false);
		}

		/// <summary>
		/// Enemies are remembered before they are removed, because the applier needs the current
		/// opponent list. Allies always get the fall-back form of the rotation end, while the
		/// player gets the form it chose.
		/// </summary>
		private void ClearAfterRotation(bool playerFallBack) {
			rotationsPastApplier.MemoAtRotationEnd(playerSide.Opponents, playerFallBack);
			ClearEnemyDefeatedListener();
			ClearEnemies();

			player.Fighter.ApplyRotationEnd (playerFallBack);
			foreach (ICharacter ally in GetAlliesFromEnemySide()) {
				ally.Fighter.ApplyRotationEnd(true);
			}

			RotationAdjust (playerFallBack);

			StartNextRotation();
		}

		/// <summary>
		/// Keeping fighting only partly uses a rotation. For example, with an increment of 0.5 and
		/// maxRotations 3, the first rotation-ready raises rotation to 1, keep fighting sets the
		/// fraction to 0.5 and lowers rotation back to 0. The next keep fighting reaches 1.0,
		/// resets the fraction and leaves rotation at 1.
		/// </summary>
		private void RotationAdjust(bool playerFallBack) {
			if (!playerFallBack) {
				rotationFraction += mainSettings.RoundLimitsSettings.KeepFightingRotationIncrement;
				if (rotationFraction >= 1f) {
					rotationFraction = 0f;
					UnityEngine.Debug.Log ("Zeroed fraction");
				} else {
					rotation--;
					UnityEngine.Debug.Log ("Removed rotation");
				}
			}

			UnityEngine.Debug.Log ("Max rotations: " + maxRotations);
			UnityEngine.Debug.Log ("Rotations: " + rotation);
			UnityEngine.Debug.Log ("Rotation fraction: " + rotationFraction);
		}

		private void RotationLimitReached() {
			SyncedProcessWoundedBeforeCombatEnd(() => CloseCombatForUI(false));
		}

		/// <summary>
		/// Replaces the current synchronizer. The callback runs only after the UI has finished
		/// handling the wounded enemies.
		/// </summary>
		private void SyncedProcessWoundedBeforeCombatEnd(Action callbackAfterCheck) {
			uiSyncronizer.CurrentSynchronizer = new WoundedOnInterruptionSynchronizer(combatUI, playerSide.Opponents, mainSettings.GainDivisorSettings, callbackAfterCheck);
			uiSyncronizer.RunSyncedOperation();
		}

		/// <summary>
		/// Allies are either respawned from the ally spawner or carried over from enemySide. The
		/// enemy side is not rebuilt, so the same Side object keeps holding allies and the player
		/// across rotations.
		/// </summary>
		private void StartNextRotation () {
			ICollection<ICharacter> formerAllies;
			if (player.MustReplaceAlliesOnRotation) {
				ClearAllies();
				formerAllies = SpawnFighter(context.AllySpawner);
				foreach (ICharacter ally in formerAllies) {
					enemySide.Opponents.Add(ally);
				}
			} else {
				formerAllies = GetAlliesFromEnemySide();
			}
			player.NextRotationBegin();

			ICollection<ICharacter> enemies = SpawnFighter(context.EnemySpawner);

			// The rotation count and the fraction let the applier adjust the new enemies for the
			// rotations already fought.
			rotationsPastApplier.ApplyPastForNewRotation (enemies, rotation, rotationFraction, Rng.RandomLocator.RandomGenerator);

			MakePlayerSide(enemies, context.ContextData.EnvironmentPlayer);
			PrepareAllParticipants(enemies, formerAllies);
			PrepareCombatUI(enemies, formerAllies);
			MakeTurnHandler(enemies, formerAllies);
			turnHandler.ThrowingPhase(player, context);
		}

		private void CloseCombatForUI(bool playerDefeated) {
			if (playerDefeated) {
				combatUI.FinishCombat(() => CloseCombatLoser());
			} else {
				combatUI.FinishCombat (() => CloseCombatWinner());
			}
		}

		private void CloseCombatWinner() {
			CloseCombat(false);
		}

		private void CloseCombatLoser() {
			CloseCombat(true);
		}

		/// <summary>
		/// The flag is true when the player was defeated. Listeners are removed before enemies
		/// leave the game, and loot is shown only to a player who was not defeated when there is
		/// something to show. Otherwise the combat finishes at once.
		/// </summary>
		private void CloseCombat(bool playerDefeated) {
			ClearEnemyDefeatedListener();
			ClearEnemies();
			ClearAllies();
			ClearQueuesOnCombatEnd();
			defeatedScrapper.ScrapAll ();

			player.Fighter.ApplyCombatEnd();
			player.ActionHandler.EndOfCombatCleansing ();

			figuresCounter.ProcessFigures(player);
			if (!loot.IsEmpty && !playerDefeated) {
				ProcessLootFinal ();
			} else {
				CombatFinished(playerDefeated);
			}
		}

		private void ProcessLootFinal() {
			lootProcessor.AcquireLoot(player, loot);
			ILootingDisplay display = lootProcessor.InstantiateLootDisplay();
			display.Closed += LootDisplay_Closed;
			display.DisplayCombatLoot(loot);
		}

		private void CombatFinished(bool playerDefeated) {
			Finished?.Invoke (null, null);
			if (!playerDefeated) {
				context.CombatEndNarration.StartNarration();
			}
		}

		/// <summary>
		/// Unsubscribes every handler that MakeTurnHandler added, closes the handler and drops the
		/// reference, so events from an old handler cannot reach this combat.
		/// </summary>
		private void StopTurnHandler() {
			turnHandler.StartRound -= TurnHandler_StartRound;
			turnHandler.Rotation -= TurnHandler_Rotation;
			turnHandler.AlmostRotation -= TurnHandler_AlmostRotation;
			turnHandler.FighterDefeated -= TurnHandler_FighterDefeated;
			turnHandler.Close();
			turnHandler = null;
		}

		private void MakePlayerSide(ICollection<ICharacter> opponents, EnvironmentConditions conditions) {
			playerSide = new Side(opponents, conditions.IsEnclosed, conditions.SlopeCoefficient);
		}

		private void MakeEnemySide(ICollection<ICharacter> opponents, EnvironmentConditions conditions) {
			enemySide = new Side(opponents, conditions.IsEnclosed, conditions.SlopeCoefficient);
		}


		private void SetSide(IFighter fighter, Side side) {
			fighter.PrepareForCombat(side);
		}

		/// <summary>
		/// Gives a new list of the non-player members of enemySide.Opponents, which means the
		/// allies.
		/// </summary>
		private ICollection<ICharacter> GetAlliesFromEnemySide() {
			return enemySide.Opponents.Where(ally => !ally.IsThePlayer).ToList();
		}

		private void SetContextInfo(IEnumerable<ICharacter> characters, IContextInfo contextInfo) {
			foreach (ICharacter character in characters) {
				SetContextInfo (character.ActionHandler, contextInfo);
			}
		}

		private void SetContextInfo(IActionHandler actionHandler, IContextInfo contextInfo) {
			actionHandler.SetContextInfo (contextInfo);
		}
		#region Listeners

		/// <summary>
		/// A player defeat ends the combat as a loss. In a phalanx combat, any other defeat ends it
		/// as a win after recording the fatigue of the defeated fighter. Otherwise the defeated
		/// fighter leaves its opponents list and a replacement is queued if its spawner allows it.
		/// </summary>
		private void TurnHandler_FighterDefeated(object sender, FighterDefeatedEventArgs e) {
			if (e.Defeated.IsThePlayer) {
				StopTurnHandler();
				CloseCombatForUI(true);
				return;
			} else {
				defeatedScrapper.AddDefeated (e.Defeated);
				// The phalanx check comes after the defeated fighter is stored, so it is still
				// scrapped at combat end.
				if (context.CombatType == global::Vellezo.Rlcs.Combat.CombatType.VsPhalanx) {
					figuresCounter.PhalanxBroken(e.Defeated.Stats.Fatigue);
					StopTurnHandler();
					CloseCombatForUI(false);
					return;
				}
			}

			Spawner spawner;
			Side favouredSide, oppositeSide;
			Action<ICharacter> replacementEntry;
			if (IsFoe(e.Defeated.Fighter)) {
				// Enemy defeated
				spawner = context.EnemySpawner;
				playerSide.Opponents.Remove(e.Defeated);
				favouredSide = enemySide;
				oppositeSide = playerSide;
				replacementEntry = entryLine.AddReplacementEnemy;
			} else {
				// Ally defeated
				spawner = context.AllySpawner;
				enemySide.Opponents.Remove(e.Defeated);
				favouredSide = playerSide;
				oppositeSide = enemySide;
				replacementEntry = entryLine.AddReplacementAlly;
			}
			// A replacement is prepared now but waits in the entry line. ProcessReinforcements
			// lets it into the fray at a later round start.
			if (spawner.CanSpawnMore) {
				ICharacter replacement = spawner.SpawnReplacement();
				replacement.Fighter.PrepareForCombat(favouredSide);
				SetContextInfo(replacement.ActionHandler, context);
				replacementEntry(replacement);
			} else {
				// The combat ends as a win only when the opposing list is empty and no enemy waits
				// in the entry line.
				if (oppositeSide.Opponents.Count == 0 && !entryLine.HasEnemies) {
					StopTurnHandler();
					CloseCombatForUI(false);
				}
			}
		}

		/// <summary>
		/// The turn handler is stopped before the queues are cleared and the UI prepares the
		/// rotation. The rest of the rotation continues in CombatUI_RotationReady.
		/// </summary>
		private void TurnHandler_Rotation(object sender, EventArgs e) {
			StopTurnHandler ();
			ClearQueuesOnRotation ();

			combatUI.PrepareRotation (); 
			combatUI.RotationReady += CombatUI_RotationReady;
		}

		private void TurnHandler_AlmostRotation(object sender, EventArgs e) {
			combatUI.UrgeEndNear ();
		}

		private void TurnHandler_StartRound(object sender, StartRoundEventArgs e) {
			uiSyncronizer.CurrentSynchronizer = new NewRoundSynchronizer (combatUI, e.Round, e.RoundEmpty, StartRound);
			uiSyncronizer.RunSyncedOperation();
		}

		/// <summary>
		/// Unsubscribes itself first because TurnHandler_Rotation subscribes again on every
		/// rotation. The pre-increment counts the rotation that just ended; for example, with
		/// maxRotations 2 the second call reaches 2 and ends the combat through an alert.
		/// </summary>
		private void CombatUI_RotationReady(object sender, EventArgs e) {
			combatUI.RotationReady -= CombatUI_RotationReady;
			if (maxRotations > 0 && ++rotation >= maxRotations) {
				// Rotation limit has been reached
				var limitReachedMessenger = new RotationCombatEndMessenger(context);
				AlertDispatcher.Dispatch (limitReachedMessenger.ProduceLocalizedEndMessage(), RotationLimitReached, 0f);
			} else {
				// Next rotation
				CloseRotation();
			}
		}

		private void Enemy_Defeated(object sender, Vellezo.Rlcs.Characters.Events.DefeatEventArgs e) {
			// Unsubscribing before processing means a later Defeated raise from the same enemy
			// grants nothing a second time.
			e.Defeated.Defeated -= Enemy_Defeated;
			ProcessPlayerKill(e.Perpetrator, e.Defeated, new NullDefeatedByPlayerFeedback());
		}

		private void FirstThrowPerformer_FirstThrowIsFinished(object sender, EventArgs e) {
			InitializeCombat();
		}

		/// <summary>
		/// A kill by the first throw is always credited to the player, with the throw's own
		/// feedback, before its effect is recorded.
		/// </summary>
		private void FirstThrowPerformer_FirstThrowKill(object sender, Characters.Events.DefeatByPlayerEventArgs e) {
			ProcessPlayerKill(player, e.Defeated, e.Feedback);
			firstThrowConsequenceApplier.RegisterFirstThrowEffect(player);
		}

		private void FirstThrowPerformer_FirstThrowForcedFallback(object sender, EventArgs e) {
			firstThrowConsequenceApplier.RegisterFirstThrowEffect(player);
		}

		private void LootDisplay_Closed(object sender, EventArgs e) {
			CombatFinished(false);
		}
		#endregion

		#region Utils
		/// <summary>
		/// A fighter is a foe when the player is among its side's opponents, that is, when it
		/// stands on enemySide.
		/// </summary>
		private bool IsFoe(IFighter fighter) {
			return fighter.Side.Opponents.Contains(player);
		}

		/// <summary>
		/// A player kill plunders the victim and gives shared gains if an ally ever hit it, full
		/// gains otherwise. A kill by anyone else gives shared gains only if the player ever hit
		/// the victim, and nothing if not.
		/// </summary>
		private void ProcessPlayerKill(ICharacter perpetrator, ICharacter victim, IDefeatedByPlayerFeedback playerGainsFeedback) {
			if (perpetrator.IsThePlayer) {
				loot.PlunderDefeated(victim);
				if (victim.Fighter.EverHitByAlly) {
					victim.DefeatByPlayerProcessor.ProcessShared(player, victim.CharName, playerGainsFeedback, mainSettings.GainDivisorSettings);
					figuresCounter.AddSharedKill();
				} else {
					victim.DefeatByPlayerProcessor.Process(player, victim.CharName, playerGainsFeedback);
					figuresCounter.AddKill();
				}
			} else {
				if (victim.Fighter.EverHitByPlayer) {
					victim.DefeatByPlayerProcessor.ProcessShared(player, victim.CharName, playerGainsFeedback, mainSettings.GainDivisorSettings);
					figuresCounter.AddSharedKill();
				}
			}
		}
		#endregion
	}

	/// <summary>
	/// Holds the per-combat data, the two spawners made from their factories and the timed end.
	/// Combat reads all of these while it runs.
	/// </summary>
	public class CombatContext : IContextInfo {
		private CombatContextData contextData;
		private IPreliminaryDamageReader preliminaryDamageReader;
		private CombatType combatType;
		private Spawner enemySpawner;
		private Spawner allySpawner;
		private ITimedEndCombat timedEnd;
		private Narration combatEndNarration;

		public CombatContext(CombatContextData contextData, IPreliminaryDamageReader preliminaryDamageReader) {
			this.ContextData = contextData;
			this.CombatType = contextData.CombatType;
			this.PreliminaryDamageReader = preliminaryDamageReader;
			this.EnemySpawner = contextData.EnemySpawnerFactory.MakeSpawner();
			this.AllySpawner = contextData.AllySpawnerFactory.MakeSpawner();
			// The timed end is rolled once per context, so the round limit stays fixed for the
			// whole combat.
			this.timedEnd = contextData.TimedEndFactory.MakeTimedEnd (Rng.RandomLocator.RandomGenerator);
			this.CombatEndNarration = contextData.CombatEndNarration;
		}
		public CombatContextData ContextData {
			get { return contextData; }
			private set { this.contextData = value; }
		}
		public IPreliminaryDamageReader PreliminaryDamageReader {
			get { return preliminaryDamageReader; }
			private set { this.preliminaryDamageReader = value; }
		}
		public CombatType CombatType {
			get { return combatType;}
			set { this.combatType = value; }
		}
		/// <summary>
		/// Reports the context data's second-throw flag.
		/// </summary>
		public bool CanThrow {
			get { return contextData.CanSecondThrow; }
		}
		public Spawner EnemySpawner {
			get { return enemySpawner; }
			private set { this.enemySpawner = value; }
		}
		public Spawner AllySpawner {
			get { return allySpawner; }
			private set { this.allySpawner = value; }
		}
		public Narration CombatEndNarration {
			get { return combatEndNarration; }
			private set { this.combatEndNarration = value; }
		}
		public void CombatStart(CombatMaker combatMaker) {
			combatMaker.MakeCombat (this);
		}
		/// <summary>
		/// Besides answering, reaching the limit swaps the end narration for the timed end's
		/// narration, which CombatFinished later starts.
		/// </summary>
		public bool CheckRoundLimitReached(int currentRound) {
			if (timedEnd.IsRoundLimitReached (currentRound)) {
				this.CombatEndNarration = this.timedEnd.LimitReachedNarration;
				return true;
			} else {
				return false;
			}
		}
		public bool CheckRoundLimitAlmostReached(int currentRound, IRoundLimitsSettings roundSettings) {
			if (timedEnd.IsRoundLimitAlmostReached (currentRound, roundSettings)) {
				return true;
			} else {
				return false;
			}
		}
	}
}
