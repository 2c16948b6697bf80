/*
 * Humanoid body asset with six named parts plus natural parameters and multi-action settings.
 * OnEnable builds the parts list in head-to-leg order, and only when the list is empty.
 * PartsForSelection ignores that list and returns a new list in its own fixed order. Validation is
 * forwarded to the nested multi-action setup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Anatomy
{
    [CreateAssetMenu(fileName = "HumanoidBodyType", menuName = "Rlcs/Character/Anatomy/HumanoidBody")]
    public class HumanoidBodyType : ScriptableObject, IBody
    {
        [SerializeField] private BodyPartType head;
        [SerializeField] private BodyPartType neck;
        [SerializeField] private BodyPartType torso;
        [SerializeField] private BodyPartType arm;
        [SerializeField] private BodyPartType groin;
        [SerializeField] private BodyPartType leg;

        [SerializeField] private BodyParameters naturalParameters;
        [SerializeField] private MultiActionSetup multiActionSetup;

        private List<BodyPartType> parts;

        public BodyPartType Head => head;

        public BodyPartType Neck => neck;

        public BodyPartType Torso => torso;

        public BodyPartType Arm => arm;

        public BodyPartType Groin => groin;

        public BodyPartType Leg => leg;

        public IEnumerable<BodyPartType> Parts => parts;

        /// <summary>
        /// Each access builds a new list in the order neck, groin, leg, head, arm, torso,
        /// independent of the parts list.
        /// </summary>
        public IEnumerable<BodyPartType> PartsForSelection => new List<BodyPartType>
        {
            Neck,
            Groin,
            Leg,
            Head,
            Arm,
            Torso
        };

        public IBodyParameters NaturalParameters => naturalParameters;

        public IMultiActionSetup MultiActionSetup => multiActionSetup;

        private void OnEnable()
        {
            // The list is filled only when it is null or empty, so it holds the part references
            // current at that moment and later enables keep it unchanged.
            if (parts == null || parts.Count == 0)
                parts = new List<BodyPartType>
                {
                    Head,
                    Neck,
                    Torso,
                    Arm,
                    Groin,
                    Leg
                };
        }
        
        private void OnValidate()
        {
            // Validation goes to the nested serializable setup, and the null check skips it when
            // the setup is absent.
            multiActionSetup?.OnValidate();
        }
    }
}
