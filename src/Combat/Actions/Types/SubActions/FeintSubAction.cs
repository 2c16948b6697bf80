/*
 * Defines a feint sub-action asset that bundles a localization key, a FeintSubActionHelper, a
 * message container, tooltip data and a hotkey, and exposes them through IFeintSubAction. Its
 * tooltip maker combines the parent action's description key with this asset's own key and the
 * helper's stance-loss multiplier.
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
	[CreateAssetMenu(fileName = "FeintSubAction", menuName = "Rlcs/Combat/ActionTypes/Sub/Feints")]
	public class FeintSubAction : ScriptableObject, IFeintSubAction {

#region SerializeFields
		/// <summary>
		/// A localization key: Description returns it raw, while GetLocalizedDescription resolves
		/// it.
		/// </summary>
		[SerializeField] private string description;
		[SerializeField] private FeintSubActionHelper helper;
		[SerializeField] private ResistableActionMessageContainer feintMessageContainer;
		[SerializeField] private TwoChecksActionTooltipData tooltipData;
		[SerializeField] private Hotkey subActionHotkey;

#endregion SerializeFields

		public string Description {
			get { return description; }
		}

		public IFeintSubActionHelper Helper {
			get { return helper; }
		}

		public IResistableActionMessageContainer MessageContainer {
			get { return feintMessageContainer; }
		}

		public Hotkey SubActionHotkey {
			get { return subActionHotkey; }
		}

		public string GetLocalizedDescription(ILocalizer localizer) {
			return localizer.LocalizeKey(description);
		}

		/// <summary>
		/// The caller supplies the main action's key, because this asset holds only its own
		/// description.
		/// </summary>
		public ICombatTooltipMaker MakeTooltipMaker(string mainActionDescrLocKey) {
			return new FeintSubActionTooltipMaker(mainActionDescrLocKey, Description, helper.StanceLossMultiplier,
				tooltipData);
		}

		private void OnValidate() {}
	}
}
