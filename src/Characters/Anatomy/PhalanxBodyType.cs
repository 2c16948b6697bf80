/*
 * Body asset with a single phalanx part plus natural parameters and multi-action settings.
 * OnEnable fills the parts list with that one part when the list is empty. Both Parts and
 * PartsForSelection return that list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Anatomy
{
    [CreateAssetMenu(fileName = "PhalanxBodyType", menuName = "Rlcs/Character/Anatomy/PhalanxBody")]
    public class PhalanxBodyType : ScriptableObject, IBody
    {
        [SerializeField] private BodyPartType phalanx;

        [SerializeField] private BodyParameters naturalParameters;
        [SerializeField] private MultiActionSetup multiActionSetup;

        private List<BodyPartType> parts;

        public IEnumerable<BodyPartType> Parts => parts;

        /// <summary>
        /// This is the same list instance as Parts, not a copy or a reordering.
        /// </summary>
        public IEnumerable<BodyPartType> PartsForSelection => parts;

        public IBodyParameters NaturalParameters => naturalParameters;

        public IMultiActionSetup MultiActionSetup => multiActionSetup;

        private void OnEnable()
        {
            if (parts == null || parts.Count == 0)
                parts = new List<BodyPartType>
                {
                    phalanx
                };
        }

        private void OnValidate()
        {
            // Validation is forwarded to the nested setup only when one is assigned.
            multiActionSetup?.OnValidate();
        }
    }
}
