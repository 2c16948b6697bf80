/*
 * Defines a combat action asset built around a RespiteActionHelper, offered when the performer has
 * fatigue or no opponents remain. IsAvailable gates the action. MakeUiWrapper builds the player's
 * button with a tooltip and a RespitePreviewMaker that receives this instance. WeightCommand lets
 * the AI consider the action. The player path and the AI path both go through MakeCommand, so each
 * produces a RespiteActionCommand from the same helper and message container.
 */
using System.Collections.Generic;
using Vellezo.Rlcs.Combat.Actions.Commands;
using Vellezo.Rlcs.Combat.Actions.Helpers;
using Vellezo.Rlcs.Combat.Actions.Input;
using Vellezo.Rlcs.Combat.AI;
using Vellezo.Rlcs.Combat.Messages.Containers;
using Vellezo.Rlcs.Combat.UI;
using Vellezo.Rlcs.Combat.UI.Buttons;
using Vellezo.Rlcs.Combat.UI.Texts;
using Vellezo.Rlcs.Combat.UI.Utils;
using Vellezo.Rlcs.Combat.UI.Wrappers;
using Vellezo.Rlcs.Combat.UI.Wrappers.PreviewMakers;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Interface.UInput;
using Vellezo.Rlcs.Manual.Tooltips;
using Vellezo.Rlcs.Manual.Tooltips.CombatActions;
using Vellezo.Rlcs.Manual.Tooltips.CombatActions.Data;
using Vellezo.Rlcs.Manual.Tooltips.CombatActions.Makers;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Actions.Types {
	[CreateAssetMenu(fileName = "RespiteActionType", menuName = "Rlcs/Combat/ActionTypes/Respite")]
	public class RespiteActionType : ActionType {

#region SerializeFields
		[SerializeField] private string respiteEstimateTitle;
		[SerializeField] private RespiteActionHelper helper;
		[SerializeField] private TwoChecksActionTooltipData tooltipData;

		[Space(10)]
		[SerializeField] private BasicMessageContainer respiteMessageContainer;

		[Space(10)]
		[SerializeField] private Hotkey respiteHotkey;

#endregion SerializeFields

		public RespiteActionHelper Helper {
			get { return helper; }
		}

		public override bool IsAvailable(ActionAim actionAim, IContextInfo contextInfo) {
			// With fatigue 0 and one or more opponents, the action is hidden. Once the opponent
			// list is empty, it stays available even at fatigue 0.
			return actionAim.Performer.Stats.Fatigue > 0 || actionAim.Performer.Fighter.Side.Opponents.Count == 0;
		}

		public IActionCommand MakeCommand(ActionAim actionAim) {
			return new RespiteActionCommand(helper, respiteMessageContainer, actionAim.Performer);
		}

		public override IUIWrapper MakeUiWrapper(IUIParent parent, ActionButton btnPrefab,
				ActionEstimate estimatePrefab) {
			var btn = ActionButtonUtils.MakeButton(parent.Transform, btnPrefab, parent.ActionInputListener,
				respiteHotkey,
				GetLocalizedDescription(TranslationLocator.Translator));
			btn.SetTooltipOpener(new CombatTooltipOpener(parent.CombatTooltipContainer, MakeTooltipMaker()));
			IPreviewMaker previewMaker = new RespitePreviewMaker(this, btn, estimatePrefab);
			return new ActionUIWrapper(parent, btn, previewMaker);
		}

		public override ICombatTooltipMaker MakeTooltipMaker() {
			return new RespiteActionTooltipMaker(DescriptionLocKey, tooltipData);
		}

		public override IEnumerable<WeightedCommand> WeightCommand(ActionAim aim, AISettings aiSettings) {
			// The || short-circuits, so with no target CanRespite is never called and the command
			// is always offered. With a target, it must also pass CanRespite.
			if (aim.Target == null || aiSettings.RespiteConduct.CanRespite(aim.Performer)) {
				float weight = aiSettings.RespiteConduct.GetWeight(aim.Performer);
				return new[] {new WeightedCommand(weight, MakeCommand(aim))};
			}

			// An empty array leaves the AI no respite candidate for this aim.
			return new WeightedCommand[0];
		}

		public string GetLocalizedRespiteEstimateTitle(ILocalizer translator) {
			return translator.LocalizeKey(respiteEstimateTitle);
		}

		protected override void OnValidate() {
			base.OnValidate();
		}
	}
}
