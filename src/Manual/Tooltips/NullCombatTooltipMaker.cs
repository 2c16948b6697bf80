/*
 * Tooltip maker whose title and text are always empty strings.
 */
namespace Vellezo.Rlcs.Manual.Tooltips
{
	public class NullCombatTooltipMaker : ICombatTooltipMaker
	{
		public string ComposeText()
		{
			return string.Empty;
		}

		public string ComposeTitle()
		{
			return string.Empty;
		}
	}
}
