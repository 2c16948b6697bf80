/*
 * Holds the placeholder names written into tooltip text for armor, damaged stats, damage,
 * multipliers, reach and percentages. Code that fills these slots refers to the same strings
 * through these constants. As const fields, their values are built into any code that reads them.
 */
namespace Vellezo.Rlcs.Manual.Tooltips
{
    public static class TooltipPlaceholders
    {
        public const string AAR_VALUE = "AAR";
        public const string DAMAGED_STAT = "STAT";
        public const string SECONDARY_DAMAGED_STAT = "SECONDARYSTAT";
        public const string DAMAGE_VALUE = "VALUE";
        public const string DAMAGE_MULTIPLIER = "DAMAGEMULT";
        public const string FATIGUE_DAMAGE_MULTIPLIER = "FATIGUEMULT";
        public const string REACH = "REACH";
        public const string PERCENTAGE = "PERC";
        public const string SECOND_PERCENTAGE = "PERC2";
    }
}
