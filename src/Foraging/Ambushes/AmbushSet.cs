/*
 * Asset listing ambush narrations. PlayAmbush starts one chosen by rolling between the first and
 * last index, so an empty array throws on indexing.
 */
using UnityEngine;
using Vellezo.Rlcs.Dialogue;
using Vellezo.Rlcs.Rng;

namespace Vellezo.Rlcs.Foraging.Ambushes{
	[CreateAssetMenu (fileName = "AmbushSet", menuName = "Rlcs/Foraging/AmbushSet")]
	public class AmbushSet : ScriptableObject
	{

		[SerializeField]
		Narration[] ambushNarrations;
			
		public void PlayAmbush(IRandom random){
			ambushNarrations[random.RollInterval (0,ambushNarrations.Length-1)].StartNarration ();
		}

		void OnValidate ()
		{
		}
	}
}
