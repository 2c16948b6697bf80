/*
 * Asset holding a tooltip's spatial settings and content string, both read-only. SpatialSettings
 * returns the serialized object through its interface.
 */
using Vellezo.Rlcs.Combat.Settings;
using UnityEngine;

namespace Vellezo.Rlcs.Manual.Tooltips.CombatNonActions.Data
{
	public class EnclosedTooltipData : ScriptableObject
	{
		[SerializeField]
		private SpatialSettings spatialSettings;

		[SerializeField]
		private string content;

		public ISpatialSettings SpatialSettings
		{
			get
			{
				return spatialSettings;
			}
		}

		public string Content
		{
			get
			{
				return content;
			}
		}
	}
}
