/*
 * Wraps an inspector-serialized array of knockdown sub-action assets and returns that same array
 * typed as IKnockdownSubAction[].
 */
namespace Vellezo.Rlcs.Combat.Actions.Types.SubActions.Containers {
	[System.Serializable]
	public class KnockdownSubActionContainer {

		[UnityEngine.SerializeField] private KnockdownSubAction[] subActions;

		public IKnockdownSubAction[] SubActions {
			get {
				IKnockdownSubAction[] result = subActions;
				return result;
			}
		}
	}
}
