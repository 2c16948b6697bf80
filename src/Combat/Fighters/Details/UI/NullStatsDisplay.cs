/*
 * Stats display that ignores every mood value it is given.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Fighters.Details.UI
{
    public class NullStatsDisplay : MonoBehaviour, IStatsDisplay
    {
        public void SetMood(int value)
        {
            return;
        }
    }
}
