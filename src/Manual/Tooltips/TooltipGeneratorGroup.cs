/*
 * Holds the one text output that generators referencing this group publish to, exposed through
 * ITooltipOutput.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Manual.Tooltips
{
	public class TooltipGeneratorGroup : MonoBehaviour
	{
		[SerializeField]
		private TextTooltipOutput tooltipOutput;

		public ITooltipOutput TooltipOutput
        {
			get
            {
				return tooltipOutput;
            }
        }

		private void OnValidate()
		{
		}
	}
}
