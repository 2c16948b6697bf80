/*
 * Tries every configured opinion incident filter once per Process call, using the shared random
 * generator and the current player, and dispatches the localized text of each incident that fires
 * as an alert. Several incidents can fire in one call; filters run in array order, and an
 * incident's stat changes are already applied when later filters read the player's opinions.
 */
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Management.Alerts;
using Vellezo.Rlcs.Rng;
using Vellezo.Rlcs.Interface.Localization;
using UnityEngine;

namespace Vellezo.Rlcs.Lull.Happenings.OpinionBased
{
	[CreateAssetMenu(fileName = "OpinionIncidentSelector", menuName = "Rlcs/Happenings/OpinionIncident/Selector")]
	public class OpinionIncidentSelector : ScriptableObject
	{
		[SerializeField, Tooltip("Available opinion incident filters")]
		private OpinionIncidentFilter[] opinionIncidentFilters;

		public void Process()
		{
			var random = RandomLocator.RandomGenerator;
			IPlayer player = PlayerLocator.GetPlayer();

			Debug.Log("Initial mood: " + player.Stats.Mood);

			foreach (var opinionIncidentFilter in opinionIncidentFilters)
			{
				var incidentLocalizer = opinionIncidentFilter.TryToSelect(player.Rank.CurrentRank,
					player.PlayerOpinions, random);

				if (incidentLocalizer == null)
					continue;

				AlertDispatcher.Dispatch(incidentLocalizer.Trigger(player, random, TranslationLocator.Translator));
			}
		}

		private void OnValidate()
		{
		}
	}
}
