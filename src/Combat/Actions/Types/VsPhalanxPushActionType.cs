/*
 * Defines the push action for phalanx combat, gated like the decoy on a target, the VsPhalanx
 * combat type and the helper's inventory check. Its tooltip shows two multipliers from the helper:
 * one for the victim's stance loss and one for the attacker's. The VsPhalanxPushPreviewMaker
 * receives this instance so it can read Helper and the three localized estimate titles. Chosen
 * aims become VsPhalanxPushActionCommand objects with performer and target, and the AI is given no
 * candidates.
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
	[CreateAssetMenu(fileName = "VsPhalanxPushActionType",
		menuName = "Rlcs/Combat/ActionTypes/VsPhalanx/Push")]
	public class VsPhalanxPushActionType : ActionType {

#region SerializeFields
		/// <summary>
		/// Localization keys for the preview's overall, hit and check estimates, each resolved by a
		/// matching getter.
		/// </summary>
		[SerializeField] private string overallEstimateTitle;
		[SerializeField] private string hitEstimateTitle;
		[SerializeField] private string checkEstimateTitle;
		[SerializeField] private VsPhalanxPushActionHelper helper;

		[SerializeField] private ResistableActionMessageContainer messageContainer;
		[SerializeField] private TwoChecksActionTooltipData tooltipData;

		[Space(10)]
		[SerializeField] private Hotkey pushHotkey;

#endregion SerializeFields

		public VsPhalanxPushActionHelper Helper {
			get { return helper; }
		}

		public override bool IsAvailable(ActionAim actionAim, IContextInfo contextInfo) {
			// The && chain short-circuits, so the inventory check runs only when a target exists
			// and the combat is VsPhalanx.
			return actionAim.Target != null && contextInfo.CombatType == CombatType.VsPhalanx &&
				helper.IsActionAvailableByEq(actionAim.Performer.Inventory);
		}

		public IActionCommand MakeCommand(ActionAim actionAim) {
			return new VsPhalanxPushActionCommand(helper, messageContainer, actionAim.Performer,
				actionAim.Target);
		}

		public override IUIWrapper MakeUiWrapper(IUIParent parent, ActionButton btnPrefab,
				ActionEstimate estimatePrefab) {
			var btn = ActionButtonUtils.MakeButton(parent.Transform, btnPrefab, parent.ActionInputListener,
				pushHotkey, GetLocalizedDescription(TranslationLocator.Translator));
			btn.SetTooltipOpener(new CombatTooltipOpener(parent.CombatTooltipContainer, MakeTooltipMaker()));
			IPreviewMaker previewMaker = new VsPhalanxPushPreviewMaker(this, btn, estimatePrefab);
			return new ActionUIWrapper(parent, btn, previewMaker);
		}

		public override ICombatTooltipMaker MakeTooltipMaker() {
			// Both sides' stance-loss multipliers go to the tooltip, the victim's first and the
			// attacker's second.
			return new VsPhalanxPushActionTooltipMaker(DescriptionLocKey, helper.VictimStanceLossMultiplier,
				helper.AttackerStanceLossMultiplier, tooltipData);
		}

		public override IEnumerable<WeightedCommand> WeightCommand(ActionAim aim, AISettings aiSettings) {
			// The AI gets no candidates from this action.
			return new WeightedCommand[0];
		}

		public string GetLocalizedOverallEstimateTitle(ILocalizer localizer) {
			return localizer.LocalizeKey(overallEstimateTitle);
		}

		public string GetLocalizedHitEstimateTitle(ILocalizer localizer) {
			return localizer.LocalizeKey(hitEstimateTitle);
		}

		public string GetLocalizedCheckEstimateTitle(ILocalizer localizer) {
			return localizer.LocalizeKey(checkEstimateTitle);
		}

		protected override void OnValidate() {
			base.OnValidate();
		}
	}
}
