using UnityEngine;

namespace Vellezo.Rlcs.Common.Achievements
{
    /// <summary>
    /// Settings of the Steam achievements about the player's decorations; Steam is not part of this build.
    /// </summary>
    public class DecorationAchievementSettings : ScriptableObject
    {
    }
}
