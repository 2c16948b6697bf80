/*
 * Defines a javelin-throw combat action asset tied to one CombatType, offered to the player but
 * given no AI weighting. IsAvailable checks the performer's javelin count and the combat context.
 * MakeUiWrapper builds the button with a tooltip and a ThrowPreviewMaker that receives this
 * instance, so the preview can read Helper and both localized estimate titles. MakeCommand turns
 * an aim into a ThrowActionCommand carrying both performer and target.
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
	[CreateAssetMenu(fileName = "ThrowActionType", menuName = "Rlcs/Combat/ActionTypes/Throw")]
	public class ThrowActionType : ActionType {

#region SerializeFields
		/// <summary>
		/// Localization keys for the preview's hit and shield-lost estimates, each resolved by its
		/// own getter below.
		/// </summary>
		[SerializeField] private string hitEstimateTitle;
		[SerializeField] private string shieldLostEstimateTitle;

		/// <summary>
		/// IsAvailable compares this value to the context, so each asset is offered in exactly one
		/// combat type.
		/// </summary>
		[SerializeField] private CombatType combatType;
		[SerializeField] private ThrowActionHelper helper;
		[SerializeField] private TwoChecksActionTooltipData tooltipData;

		[SerializeField] private ThrowActionMessageContainer throwMessageContainer;

		[Space(10)]
		[SerializeField] private Hotkey throwHotkey;

#endregion SerializeFields

		public ThrowActionHelper Helper {
			get { return helper; }
		}

		public override bool IsAvailable(ActionAim actionAim, IContextInfo contextInfo) {
			// All three conditions must hold. With zero javelins, a different combat type, or
			// CanThrow false, the action is not offered.
			return actionAim.Performer.Inventory.Javelin.Javelins > 0 &&
				combatType == contextInfo.CombatType && contextInfo.CanThrow;
		}

		public IActionCommand MakeCommand(ActionAim actionAim) {
			return new ThrowActionCommand(helper, throwMessageContainer, actionAim.Performer, actionAim.Target);
		}

		public override IUIWrapper MakeUiWrapper(IUIParent parent, ActionButton btnPrefab,
				ActionEstimate estimatePrefab) {
			var btn = ActionButtonUtils.MakeButton(parent.Transform, btnPrefab, parent.ActionInputListener,
				throwHotkey, GetLocalizedDescription(TranslationLocator.Translator));
			btn.SetTooltipOpener(new CombatTooltipOpener(parent.CombatTooltipContainer, MakeTooltipMaker()));
			IPreviewMaker previewMaker = new ThrowPreviewMaker(this, btn, estimatePrefab);
			return new ActionUIWrapper(parent, btn, previewMaker);
		}

		public override ICombatTooltipMaker MakeTooltipMaker() {
			return new ThrowActionTooltipMaker(DescriptionLocKey, tooltipData);
		}

		public string GetLocalizedHitEstimateTitle(ILocalizer localizer) {
			return localizer.LocalizeKey(hitEstimateTitle);
		}

		public string GetLocalizedShieldLostEstimateTitle(ILocalizer localizer) {
			return localizer.LocalizeKey(shieldLostEstimateTitle);
		}

		public override IEnumerable<WeightedCommand> WeightCommand(ActionAim aim, AISettings aiSettings) {
			// An empty sequence means the AI weighting never yields a throw command.
			return new WeightedCommand[0];
		}

		protected override void OnValidate() {
			base.OnValidate();
		}
	}
}
