using UnityEngine;

namespace Vellezo.Rlcs.Common.Achievements
{
    /// <summary>
    /// Settings of the Steam achievements about the player's skills; Steam is not part of this build.
    /// </summary>
    public class SkillAchievementSettings : ScriptableObject
    {
    }
}
