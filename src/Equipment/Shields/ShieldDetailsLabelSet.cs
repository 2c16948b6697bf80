/*
 * Holds the caption strings for the shield details view and the verb for holding a shield. The
 * getters return the strings as stored; unlike BasicItem.ItemName, nothing here passes them
 * through the translator.
 */
using UnityEngine;
using UnityEngine.UI;
using Vellezo.Rlcs.Inventory.UI;

namespace Vellezo.Rlcs.Equipment.Shields{
	public class ShieldDetailsLabelSet : ScriptableObject
	{

		[SerializeField]
		string defenseCoeffTitle;

		[SerializeField]
		string knockdownCoeffTitle;


		[SerializeField]
		string priceTitle;

        [Space(10)]
        [SerializeField]
        string holdVerb;


        public string HoldVerb{get{return holdVerb;}}
		public string DefenseCoeffTitle{ get { return defenseCoeffTitle; } }
        public string KnockdownCoeffTitle { get { return knockdownCoeffTitle; } }
        public string PriceTitle { get { return priceTitle; } }
	}
}
