/*
 * Drives the combat screen. It places a fighter UI in each of six placements, loads the player,
 * enemies and allies into free slots, and builds one action wrapper per available action for the
 * acting character. Target picks, choice container changes and attitude changes all lead to
 * PreviewCommands, which aims every wrapper at the current target. Wrapper commands are passed on
 * through Command. Once the acting fighter starts an action, the screen locks until the next Ready
 * call. FinishCombat waits, fades out, resets every placement and panel, deactivates the screen
 * and then runs the caller's callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Combat.Actions.Input;
using Vellezo.Rlcs.Combat.Actions.Types;
using Vellezo.Rlcs.Combat.CustomEvents;
using Vellezo.Rlcs.Combat.Fighters;
using Vellezo.Rlcs.Combat.Messages;
using Vellezo.Rlcs.Combat.UI.Buttons;
using Vellezo.Rlcs.Combat.UI.GroundCondition;
using Vellezo.Rlcs.Combat.UI.Messages;
using Vellezo.Rlcs.Combat.UI.Targeting;
using Vellezo.Rlcs.Combat.UI.Texts;
using Vellezo.Rlcs.Combat.UI.Wrappers;
using Vellezo.Rlcs.Common.UI;
using Vellezo.Rlcs.Utils;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.UI
{
    public class CombatUI : MonoBehaviour
    {
        /// <summary>
        /// Raised for each command a wrapper launches, with that wrapper as sender.
        /// </summary>
        public event EventHandler<CommandEventArgs> Command;
        /// <summary>
        /// Raised whenever an ally or enemy placement finishes loading a character, including
        /// reinforcements; Awake does not subscribe to the player placement, so the player never
        /// raises it.
        /// </summary>
        public event EventHandler IngressCompleted;
        public event EventHandler RotationReady;
        /// <summary>
        /// Interactable and NonInteractable are chosen by SetInteractable from the state it leaves
        /// the canvas group in.
        /// </summary>
        public event EventHandler Interactable;
        public event EventHandler NonInteractable;
        /// <summary>
        /// Raised only on the non-ranged Ready path, carrying the context used to build that turn's
        /// actions.
        /// </summary>
        public event EventHandler<IContextInfo> PreparedForAction;

        [SerializeField]
        private ActionChoiceContainer choiceContainer;
        [SerializeField]
        [Space(10)]
        private ActionButton actionBtnPrefab;
        [SerializeField]
        private ActionEstimate actionEstimatePrefab;
        [SerializeField]
        private FighterUI fighterUIPrefab;
        [SerializeField]
        [Space(10)]
        private RoundCounter roundCounter;
        [SerializeField]
        private EndNearUrge endNearUrge;
        [SerializeField]
        private CombatMessage combatMessageDisplay;
        [SerializeField]
        [Space(10)]
        private FighterPlacement playerUI;
        [SerializeField]
        private FighterPlacement leftAllyUI;
        [SerializeField]
        private FighterPlacement rightAllyUI;
        [SerializeField]
        private FighterPlacement enemyUI;
        [SerializeField]
        private FighterPlacement leftEnemyUI;
        [SerializeField]
        private FighterPlacement rightEnemyUI;
        [Space(5)]
        [SerializeField]
        private TargetSelectionGroup targetSelectionGroup;
        [Space(5)]
        [SerializeField]
        private EnvironmentConditionUI playerEnvironment;
        [SerializeField]
        private EnvironmentConditionUI enemyEnvironment;
        [SerializeField]
        private HighGroundHighlightController highGroundHighlighter;
        [Space(10)]
        [SerializeField]
        private CanvasGroup canvasGroup;

        [SerializeField]
        private PlainFader fader;
        [SerializeField] [Tooltip("Wait for this number of seconds after combat finish")] [Range(1, 5)]
        private int waitForSecondsOnFinish;
        [SerializeField] [Tooltip("Wait for this number of seconds before a combat rotation")] [Range(1, 5)]
        private int waitForSecondsBeforeRotation;

        [SerializeField] [Range(1, 5)]
        private int waitForSecondsOnHighlightWounded;

        [SerializeField]
        [Space(10)]
        private CombatLog combatLog;

        /// <summary>
        /// Wrappers for the current turn, rebuilt on each Ready or RangedReady; each is subscribed
        /// to Wrapper_CommandLaunch while it is in this list.
        /// </summary>
        private List<IUIWrapper> actionWrappers;
        private ICharacter currentActingCharacter;

        private IContextInfo currentContextInfo;

        /// <summary>
        /// Setting this moves the ActionStarted and AttitudeChanged subscriptions from the previous
        /// character to the new one. A value with the same hash code as the current character is
        /// ignored, so repeated turns of one character keep a single subscription.
        /// </summary>
        private ICharacter CurrentActingCharacter
        {
            get => currentActingCharacter;
            set
            {
                if (currentActingCharacter != null)
                {
                    if (currentActingCharacter.GetHashCode() == value.GetHashCode())
                    {
                        return;
                    }
                    currentActingCharacter.Fighter.ActionStarted -= Player_ActionStarted;
                    currentActingCharacter.Stats.AttitudeChanged -= Stats_AttitudeChanged;
                }
                currentActingCharacter = value;
                currentActingCharacter.Fighter.ActionStarted += Player_ActionStarted;
                currentActingCharacter.Stats.AttitudeChanged += Stats_AttitudeChanged;
            }
        }

        private FighterUIPositionTracker positionTracker;

        private void Awake()
        {
            actionWrappers = new List<IUIWrapper>();

            // One tracker instance is shared by all six placements in Start and reset when combat
            // finishes.
            positionTracker = new FighterUIPositionTracker();
            
            leftAllyUI.CharacterLoaded += FighterPlacement_CharacterLoaded;
            rightAllyUI.CharacterLoaded += FighterPlacement_CharacterLoaded;
            enemyUI.CharacterLoaded += FighterPlacement_CharacterLoaded;
            leftEnemyUI.CharacterLoaded += FighterPlacement_CharacterLoaded;
            rightEnemyUI.CharacterLoaded += FighterPlacement_CharacterLoaded;
        }

        private void FighterPlacement_CharacterLoaded(object sender, EventArgs e)
        {
            IngressCompleted?.Invoke(sender, e);
        }

        /// <summary>
        /// Each placement creates its fighter UI here; afterwards the screen stays hidden and
        /// inactive until StartCombat.
        /// </summary>
        private void Start()
        {
            playerUI.Place(fighterUIPrefab, positionTracker);
            leftAllyUI.Place(fighterUIPrefab, positionTracker);
            rightAllyUI.Place(fighterUIPrefab, positionTracker);
            enemyUI.Place(fighterUIPrefab, positionTracker);
            leftEnemyUI.Place(fighterUIPrefab, positionTracker);
            rightEnemyUI.Place(fighterUIPrefab, positionTracker);

            DeactivateMe();
        }
        
        private void OnDestroy()
        {
            leftAllyUI.CharacterLoaded -= FighterPlacement_CharacterLoaded;
            rightAllyUI.CharacterLoaded -= FighterPlacement_CharacterLoaded;
            enemyUI.CharacterLoaded -= FighterPlacement_CharacterLoaded;
            leftEnemyUI.CharacterLoaded -= FighterPlacement_CharacterLoaded;
            rightEnemyUI.CharacterLoaded -= FighterPlacement_CharacterLoaded;
        }
        
        private void OnEnable()
        {
            // These handlers exist only while the object is active, so combat messages and target
            // picks are ignored between combats.
            CombatMessageStream.Message += CombatMessageStream_Message;
            targetSelectionGroup.TargetSelected += TargetSelectionGroup_TargetSelected;
        }

        private void OnDisable()
        {
            CombatMessageStream.Message -= CombatMessageStream_Message;
            targetSelectionGroup.TargetSelected -= TargetSelectionGroup_TargetSelected;
        }

        private void TargetSelectionGroup_TargetSelected(object sender, TargetSelectedEventArgs e)
        {
            // Target picks made while the screen is locked do not refresh the previews.
            if (canvasGroup.interactable)
            {
                PreviewCommands();
            }
        }
        
        private void Wrapper_CommandLaunch(object sender, CommandEventArgs e)
        {
            Command?.Invoke(sender, e);
        }

        private void Stats_AttitudeChanged(object sender, EventArgs e)
        {
            PreviewCommands();
        }

        /// <summary>
        /// Locks input as soon as the acting character starts an action, so no second command can
        /// be issued before the next Ready or RangedReady.
        /// </summary>
        private void Player_ActionStarted(object sender, EventArgs e)
        {
            SetInteractable(false);
            targetSelectionGroup.Hide();
            choiceContainer.Close();
        }

        private void CombatMessageStream_Message(object sender, ActionMessageEventArgs e)
        {
            combatMessageDisplay.PublishMessage(e.Message);
        }
        
        private void ChoiceContainer_ContainerChanged(object sender, EventArgs e)
        {
            PreviewCommands();
        }
        
        /// <summary>
        /// Activation comes first, so OnEnable hooks up messages and targeting before any character
        /// loads, and input stays locked until the first Ready. Each call adds a ContainerChanged
        /// handler that FinishCombat removes, so the two calls come in pairs.
        /// </summary>
        public void StartCombat(ICharacter player, IEnumerable<ICharacter> enemies, IEnumerable<ICharacter> allies)
        {
            ActivateMe();

            SetInteractable(false);
            targetSelectionGroup.Hide();
            choiceContainer.Activate(false);
            choiceContainer.ContainerChanged += ChoiceContainer_ContainerChanged;
            
            playerUI.LoadCharacter(player);
            LoadEnemies(enemies);
            LoadAllies(allies);
        }

        /// <summary>
        /// The choice container stops raising ContainerChanged at once, before the delayed
        /// teardown. finishCallback is invoked directly at the end, so it must not be null.
        /// </summary>
        public void FinishCombat(Action finishCallback)
        {
            choiceContainer.ContainerChanged -= ChoiceContainer_ContainerChanged;
            choiceContainer.Close();
            StartCoroutine(HandleCombatFinish(finishCallback));
        }
        
        public void SetSidesInfo(Side playerSide, Side enemySide)
        {
            playerEnvironment.SetSideInfo(playerSide);
            enemyEnvironment.SetSideInfo(enemySide);
        }
        
        public void StartRound(int round, bool roundEmpty, Action callback)
        {
            // The round number is passed on as text (3 becomes "3"), and the round counter is left
            // to run the callback.
            roundCounter.SetRoundNum(round.ToString(), roundEmpty, callback);
        }
        
        public void EnemyIngress(ICharacter reinforcement)
        {
            LoadEnemy(reinforcement);
        }

        public void AllyIngress(ICharacter reinforcement)
        {
            LoadAlly(reinforcement);
        }

        public void Ready(ICharacter actingCharacter, IContextInfo contextInfo)
        {
            PrepareForAction(actingCharacter, contextInfo);
        }
        
        /// <summary>
        /// Unlike Ready, this hides the round counter, offers only the given ranged actions rather
        /// than all accessible ones, and raises no PreparedForAction.
        /// </summary>
        public void RangedReady(ICharacter actingCharacter, ActionTypes rangedActions, IContextInfo contextInfo)
        {
            roundCounter.Hide();
            PrepareForRangedAction(actingCharacter, rangedActions, contextInfo);
        }

        public void PrepareRotation()
        {
            StartCoroutine(PerformRotation());
        }

        public void UrgeEndNear()
        {
            endNearUrge.Urge();
        }
        
        public void HighlightWoundedBeforeCombatInterrupt(Action afterHighlightCallback)
        {
            StartCoroutine(PerformHighlightWounded(afterHighlightCallback));
        }

        public void HighlightHighGround(string highGroundDescriptionLocKey)
        {
            highGroundHighlighter.Highlight(highGroundDescriptionLocKey);
        }

        private void ActivateMe()
        {
            gameObject.SetActive(true);
            CanvasGroupManipulator.Show(canvasGroup);
        }

        private void DeactivateMe()
        {
            CanvasGroupManipulator.Hide(canvasGroup);
            gameObject.SetActive(false);
        }

        private void SetInteractable(bool enable)
        {
            canvasGroup.interactable = enable;
            canvasGroup.blocksRaycasts = enable;
            (canvasGroup.interactable ? Interactable : NonInteractable)?.Invoke(this, null);
        }

        /// <summary>
        /// ReadyUIForCharacter must run first: it sets the acting character that CreateActionsUI
        /// and PreviewCommands read, and removes the previous turn's wrappers.
        /// </summary>
        private void PrepareForAction(ICharacter actingCharacter, IContextInfo contextInfo)
        {
            ReadyUIForCharacter(actingCharacter);
            CreateActionsUI(currentActingCharacter.ActionHandler.AccessibleActions, contextInfo);
            PreviewCommands();
            PreparedForAction?.Invoke(this, contextInfo);
        }

        private void PrepareForRangedAction(ICharacter actingCharacter, ActionTypes rangedActions, IContextInfo contextInfo)
        {
            ReadyUIForCharacter(actingCharacter);
            CreateActionsUI(rangedActions, contextInfo);
            PreviewCommands();
        }

        /// <summary>
        /// Each action is checked against the target selected at build time, and only available
        /// ones get a wrapper wired to Command. The container is resized once after all wrappers
        /// are added, even when none were.
        /// </summary>
        private void CreateActionsUI(ActionTypes actionTypes, IContextInfo contextInfo)
        {
            foreach (var action in actionTypes.Actions)
            {
                var aim = new ActionAim(currentActingCharacter)
                {
                    Target = targetSelectionGroup.CurrentTarget
                };
                if (action.IsAvailable(aim, contextInfo))
                {
                    var wrapper = action.MakeUiWrapper(choiceContainer, actionBtnPrefab, actionEstimatePrefab);
                    wrapper.CommandLaunch += Wrapper_CommandLaunch;
                    actionWrappers.Add(wrapper);
                }
            }

            choiceContainer.Resize();
        }

        private void LoadEnemies(IEnumerable<ICharacter> enemies)
        {
            foreach (var enemy in enemies)
            {
                LoadEnemy(enemy);
            }
        }

        private void LoadAllies(IEnumerable<ICharacter> allies)
        {
            foreach (var ally in allies)
            {
                LoadAlly(ally);
            }
        }

        /// <summary>
        /// Slots are tried in the order enemyUI, leftEnemyUI, rightEnemyUI. IsFree is false while a
        /// placement is still loading, so a batch of three enemies fills three different slots even
        /// though their fades run later. When no slot is free, rightEnemyUI is used anyway and its
        /// placement swaps the shown character.
        /// </summary>
        private void LoadEnemy(ICharacter enemy)
        {
            FighterPlacement enemyFighterPlacement;
            if (enemyUI.IsFree)
            {
                enemyFighterPlacement = enemyUI;
            }
            else if (leftEnemyUI.IsFree)
            {
                enemyFighterPlacement = leftEnemyUI;
            }
            else
            {
                enemyFighterPlacement = rightEnemyUI;
            }

            enemyFighterPlacement.LoadCharacter(enemy);
        }

        /// <summary>
        /// leftAllyUI is used when free; otherwise rightAllyUI is used whether free or not, and an
        /// occupied slot has its character substituted.
        /// </summary>
        private void LoadAlly(ICharacter ally)
        {
            FighterPlacement allyFighterPlacement;
            if (leftAllyUI.IsFree)
            {
                allyFighterPlacement = leftAllyUI;
            }
            else
            {
                allyFighterPlacement = rightAllyUI;
            }

            allyFighterPlacement.LoadCharacter(ally);
        }

        /// <summary>
        /// Builds a fresh aim per wrapper from the acting character and the currently selected
        /// target, so each preview follows the latest pick; with no wrappers nothing happens.
        /// </summary>
        private void PreviewCommands()
        {
            foreach (var wrapper in actionWrappers)
            {
                var actionAim = new ActionAim(currentActingCharacter) { Target = targetSelectionGroup.CurrentTarget };
                wrapper.PreviewCommand(actionAim);
            }
        }

        /// <summary>
        /// The container is shown and the character switched before the old wrappers are removed
        /// and input and targeting are turned back on.
        /// </summary>
        private void ReadyUIForCharacter(ICharacter actingCharacter)
        {
            choiceContainer.Show();
            CurrentActingCharacter = actingCharacter;
            ClearActionWrappers();
            SetInteractable(true);
            targetSelectionGroup.Show();
        }

        private void ClearActionWrappers()
        {
            foreach (var wrapper in actionWrappers)
            {
                // Unsubscribing before destroying keeps a discarded wrapper from raising Command.
                wrapper.CommandLaunch -= Wrapper_CommandLaunch;
                wrapper.DestroyControl();
            }
            actionWrappers.Clear();
        }

        /// <summary>
        /// The screen fades out before the resets, so the cleared placements are never seen, and
        /// the callback runs only after deactivation.
        /// </summary>
        private IEnumerator HandleCombatFinish(Action onFinishCallback)
        {
            yield return new WaitForSeconds(waitForSecondsOnFinish);
            yield return StartCoroutine(fader.Fade(0f));
            
            positionTracker.OnCombatFinished();
            playerUI.OnCombatFinished();
            leftAllyUI.OnCombatFinished();
            rightAllyUI.OnCombatFinished();
            enemyUI.OnCombatFinished();
            leftEnemyUI.OnCombatFinished();
            rightEnemyUI.OnCombatFinished();
            choiceContainer.OnCombatFinished();
            combatLog.OnCombatFinished();
            endNearUrge.OnCombatFinished();
            
            DeactivateMe();
            onFinishCallback.Invoke();
        }

        private IEnumerator PerformRotation()
        {
            // Delays RotationReady by the configured 1 to 5 seconds.
            yield return new WaitForSeconds(waitForSecondsBeforeRotation);
            RotationReady?.Invoke(this, null);
        }
        
        /// <summary>
        /// Only the three enemy placements are asked to highlight; each skips it when free. The
        /// callback is invoked directly after the wait, so it must not be null.
        /// </summary>
        private IEnumerator PerformHighlightWounded(Action callback)
        {
            enemyUI.HighlightIfWounded();
            leftEnemyUI.HighlightIfWounded();
            rightEnemyUI.HighlightIfWounded();
            yield return new WaitForSeconds(waitForSecondsOnHighlightWounded);
            callback.Invoke();
        }
        
        private void OnValidate()
        {
        }
    }
}
