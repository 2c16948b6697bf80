/*
 * Hover tooltips are used exactly when the device is not using touch input.
 */
using Vellezo.Rlcs.Utils;

namespace Vellezo.Rlcs.Manual.Tooltips
{
	public static class TooltipModeChooser
	{
		public static bool HasHoverMode()
		{
			return !DeviceInteraction.UsingTouch();
		}
	}
}
