/*
 * Wraps an inspector-serialized array of feint sub-action assets and returns that same array typed
 * as IFeintSubAction[].
 */
namespace Vellezo.Rlcs.Combat.Actions.Types.SubActions.Containers {
	[System.Serializable]
	public class FeintSubActionContainer {

		[UnityEngine.SerializeField] private FeintSubAction[] subActions;

		public IFeintSubAction[] SubActions {
			get {
				IFeintSubAction[] result = subActions;
				return result;
			}
		}
	}
}
