/*
 * Defines a knockdown sub-action asset that bundles a localization key, a
 * KnockdownSubActionHelper, a message container, tooltip data and a hotkey, and exposes them
 * through IKnockdownSubAction. Its tooltip maker combines the parent action's description key with
 * this asset's own key and the helper's victim stance-loss multiplier.
 */
using Vellezo.Rlcs.Combat.Actions.Helpers.Sub;
using Vellezo.Rlcs.Combat.Messages.Containers;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Interface.UInput;
using Vellezo.Rlcs.Manual.Tooltips;
using Vellezo.Rlcs.Manual.Tooltips.CombatActions.Data;
using Vellezo.Rlcs.Manual.Tooltips.CombatActions.Makers;
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Actions.Types.SubActions {
	[CreateAssetMenu(fileName = "KnockdownSubAction", menuName = "Rlcs/Combat/ActionTypes/Sub/Knockdowns")]
	public class KnockdownSubAction : ScriptableObject, IKnockdownSubAction {

#region SerializeFields
		/// <summary>
		/// A localization key: Description returns it raw, while GetLocalizedDescription resolves
		/// it.
		/// </summary>
		[SerializeField] private string description;
		[SerializeField] private KnockdownSubActionHelper helper;
		[SerializeField] private ResistableActionMessageContainer knockdownMessageContainer;
		[SerializeField] private TwoChecksActionTooltipData tooltipData;
		[SerializeField] private Hotkey subActionHotkey;

#endregion SerializeFields

		public string Description {
			get { return description; }
		}

		public IKnockdownSubActionHelper Helper {
			get { return helper; }
		}

		public IResistableActionMessageContainer MessageContainer {
			get { return knockdownMessageContainer; }
		}

		public Hotkey SubActionHotkey {
			get { return subActionHotkey; }
		}

		public string GetLocalizedDescription(ILocalizer localizer) {
			return localizer.LocalizeKey(description);
		}

		/// <summary>
		/// The caller supplies the main action's key. Only the victim's multiplier is read from the
		/// helper.
		/// </summary>
		public ICombatTooltipMaker MakeTooltipMaker(string mainActionDescrLocKey) {
			return new KnockdownSubActionTooltipMaker(mainActionDescrLocKey, Description,
				helper.VictimStanceLossMultiplier, tooltipData);
		}

		private void OnValidate() {}
	}
}
