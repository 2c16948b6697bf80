/*
 * A designer-authored list of settlement happenings, exposed only as an IEnumerable and used as
 * one group of candidates for the happening picker.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Rlcs.Foraging.SettlementHappenings
{
    [CreateAssetMenu(fileName = "SettlementHappeningSet", menuName = "Rlcs/Foraging/Settlement/HappeningSet")]
    public class SettlementHappeningSet : ScriptableObject
    {
        [SerializeField] private SettlementHappening[] happenings;

        public IEnumerable<SettlementHappening> Happenings => happenings;
        
        private void OnValidate()
        {
            
        }
    }
}
