/*
 * Quadruped body asset with five named parts plus natural parameters and multi-action settings.
 * OnEnable fills the parts list in head-to-leg order when it is empty. Selection order is derived
 * from that list by sorting on each part's target chance.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Anatomy
{
    [CreateAssetMenu(fileName = "QuadrupedBodyType", menuName = "Rlcs/Character/Anatomy/QuadrupedBody")]
    public class QuadrupedBodyType : ScriptableObject, IBody
    {
        [SerializeField] private BodyPartType head;
        [SerializeField] private BodyPartType neck;
        [SerializeField] private BodyPartType torso;
        [SerializeField] private BodyPartType belly;
        [SerializeField] private BodyPartType leg;
        
        [SerializeField] private BodyParameters naturalParameters;
        [SerializeField] private MultiActionSetup multiActionSetup;

        private List<BodyPartType> parts;
        
        public BodyPartType Head => head;

        public BodyPartType Neck => neck;

        public BodyPartType Torso => torso;

        public BodyPartType Belly => belly;

        public BodyPartType Leg => leg;

        public IEnumerable<BodyPartType> Parts => parts;

        /// <summary>
        /// The parts are sorted ascending by TargetChance on each enumeration, and ties keep list
        /// order. For example, head 0.2, torso 1.0 and leg 0.5 give head, leg, torso.
        /// </summary>
        public IEnumerable<BodyPartType> PartsForSelection =>
            parts.OrderBy(bp => bp.TargetChance);

        public IBodyParameters NaturalParameters => naturalParameters;
        public IMultiActionSetup MultiActionSetup => multiActionSetup;

        private void OnEnable()
        {
            // The list is built only when it is null or empty, from the part fields as they are at
            // that time.
            if (parts == null || parts.Count == 0)
                parts = new List<BodyPartType>
                {
                    Head,
                    Neck,
                    Torso,
                    Belly,
                    Leg
                };
        }
        
        private void OnValidate()
        {
            multiActionSetup?.OnValidate();
        }
    }
}
