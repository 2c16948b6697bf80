using System.Collections.Generic;
using System.Linq;
using Vellezo.Rlcs.Characters;
using Vellezo.Rlcs.Rng;
using Vellezo.Rlcs.Utils;
using UnityEngine;

namespace Vellezo.Rlcs.Lull.Happenings
{
	/// <summary>
	/// A selector for trait based happenings. A trait based happening picks a certain value relevant
	/// to the player and based on this value and some customizable rules, forks the happening into
	/// an hopefully good or bad outcone.
	/// </summary>
	[CreateAssetMenu(fileName = "TraitBasedHappeningSelector", menuName = "Rlcs/Happenings/TraitBasedSelector")]
	public class TraitBasedHappeningSelector : ScriptableObject
	{
		[SerializeField, Tooltip("Chance of a ScoreBasedHappening triggering at each turn"), Range(0, 1)]
		private float chancePerTurn;

		[SerializeField] private TraitBasedHappening[] happenings;

		/// <summary>
		/// Each call is an independent roll: with chancePerTurn 0.25, about one call in four
		/// succeeds.
		/// </summary>
		public bool Concretise()
		{
			return RandomLocator.RandomGenerator.Roll(chancePerTurn);
		}
		
		public TraitBasedHappening PickOne(IPlayer player, ICollection<string> alreadyPickedTraitBased)
		{
			// Happenings whose id is already in the collection are excluded. Each one occurs at
			// most once for as long as the caller keeps that collection.
			var validHappenings = happenings.Where(h =>
				h.Rank.IsSatisfied(player.Rank.CurrentRank) && !alreadyPickedTraitBased.Contains(h.TbhId)).ToArray();
			return RandomPicker.PickOne(validHappenings, RandomLocator.RandomGenerator);
		}
		
		private void OnValidate()
		{
		}
	}
}
