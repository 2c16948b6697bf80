/*
 * Asset holding the integer fatigue cost of the attack, feint, knockdown and recover actions. The
 * costs are exposed read-only through IFatigueCostSettings.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Settings
{
    [CreateAssetMenu(fileName = "FatigueCostSettings", menuName = "Rlcs/Combat/Settings/FatigueCost")]
    public class FatigueCostSettings : ScriptableObject, IFatigueCostSettings
    {
        [SerializeField] private int attack;
        [SerializeField] private int feint;
        [SerializeField] private int knockdown;
        [SerializeField] private int recover;
        public int Attack => attack;
        public int Feint => feint;
        public int Knockdown => knockdown;
        public int Recover => recover;
    }
}
