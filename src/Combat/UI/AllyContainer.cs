/*
 * Ally-side fighter container whose setup leaves the fighter UI unchanged.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Combat.UI
{
    public class AllyContainer : MonoBehaviour, IFighterContainer
    {
        public void SetUp(FighterUI fighterUI)
        {
        }
    }
}
