/*
 * Constant token strings for combat messages, so code refers to each token by name instead of
 * repeating the literal. Some tokens are short forms, such as DP for damage protection and HP for
 * health points.
 */
namespace Vellezo.Rlcs.Combat.Messages
{
    public static class MessagePlaceholders
    {
        public const string APPROACH_FAILED = "FAILAPPROACH";

        public const string ARMOR = "ARMOR";

        public const string ATTACKER = "ATTACKER";

        public const string BODY_PART = "BODYPART";

        public const string DAMAGE_PROTECTION = "DP";

        public const string DEFENDER = "DEFENDER";

        public const string HEALTH_POINTS = "HP";

        public const string STANCE = "STANCE";

        /// <summary>
        /// The defender's stance has its own token, separate from STANCE, so a single message can
        /// show both fighters' stances.
        /// </summary>
        public const string STANCE_DEFENDER = "STANCEDEF";
    public const string FATIGUE = "FATIGUE";
    public const string MOOD = "MOOD";
    }
}
