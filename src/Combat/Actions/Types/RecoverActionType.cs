/*
 * Defines a combat action asset whose availability depends on the performer's stance, set up in
 * the inspector with a helper, a message container, tooltip data and a hotkey. IsAvailable decides
 * whether the action can be offered. MakeUiWrapper builds the player's button with its tooltip and
 * preview, and WeightCommand scores the action for the AI. Both the player and AI paths end in a
 * RecoverActionCommand built from the same helper and message container. The preview maker
 * receives this instance, so it can reach Helper and the localized estimate title.
 */
using System.Collections.Generic;
using System.Linq;
using Vellezo.Rlcs.Characters;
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
	[CreateAssetMenu(fileName = "RecoverActionType", menuName = "Rlcs/Combat/ActionTypes/Recover")]
	public class RecoverActionType : ActionType {

#region SerializeFields
		/// <summary>
		/// Localization key, resolved only through GetLocalizedRecoverEstimateTitle.
		/// </summary>
		[SerializeField] private string recoverEstimateTitle;
		[SerializeField] private RecoverActionHelper helper;
		[SerializeField] private TwoChecksActionTooltipData tooltipData;

		[Space(10)]
		[SerializeField] private RecoverMessageContainer recoverMessageContainer;

		[Space(10)]
		[SerializeField] private Hotkey recoverHotkey;

#endregion SerializeFields

		public RecoverActionHelper Helper {
			get { return helper; }
		}

		public override bool IsAvailable(ActionAim actionAim, IContextInfo contextInfo) {
			// Hidden once IsAtCapStance reports the performer's stance at its cap.
			return !actionAim.Performer.Stats.IsAtCapStance();
		}

		public IActionCommand MakeCommand(ActionAim actionAim) {
			return new RecoverActionCommand(helper, recoverMessageContainer, actionAim.Performer);
		}

		public override IUIWrapper MakeUiWrapper(IUIParent parent, ActionButton btnPrefab,
				ActionEstimate estimatePrefab) {
			var btn = ActionButtonUtils.MakeButton(parent.Transform, btnPrefab, parent.ActionInputListener,
				recoverHotkey, GetLocalizedDescription(TranslationLocator.Translator));
			btn.SetTooltipOpener(new CombatTooltipOpener(parent.CombatTooltipContainer, MakeTooltipMaker()));
			IPreviewMaker previewMaker = new RecoverPreviewMaker(this, btn, estimatePrefab);
			return new ActionUIWrapper(parent, btn, previewMaker);
		}

		public override ICombatTooltipMaker MakeTooltipMaker() {
			return new RecoverActionTooltipMaker(DescriptionLocKey, tooltipData);
		}

		public override IEnumerable<WeightedCommand> WeightCommand(ActionAim aim, AISettings aiSettings) {
			ICharacter performer = aim.Performer;
			ICollection<ICharacter> opponents = performer.Fighter.Side.Opponents;
			float weight;
			// Max and Min throw on an empty collection, so with no opponents the one-argument
			// weight is used, which looks only at the performer's stance.
			if (opponents.Count == 0) {
				weight = aiSettings.RecoverConduct.GetWeight(performer.Stats.Stance);
			}
			else {
				// With opponents at stances 30, 55 and 40, higherStance is 55 and lowerStance is
				// 30. Both go to the weight along with the performer's own stance.
				var higherStance = opponents.Max(o => o.Stats.Stance);
				var lowerStance = opponents.Min(o => o.Stats.Stance);
				weight = aiSettings.RecoverConduct.GetWeight(performer.Stats.Stance, higherStance, lowerStance);
			}

			// Always a single candidate, whatever the weight.
			return new[] {new WeightedCommand(weight, MakeCommand(aim))};
		}

		public string GetLocalizedRecoverEstimateTitle(ILocalizer localizer) {
			return localizer.LocalizeKey(recoverEstimateTitle);
		}

		protected override void OnValidate() {
			base.OnValidate();
		}
	}
}
