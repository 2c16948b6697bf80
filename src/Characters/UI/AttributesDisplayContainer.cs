/*
 * Copies each attribute of a set into a sibling component that implements IAttributesDisplay. The
 * component is fetched once in Awake, so Refresh only works after Awake has run.
 */
using Vellezo.Rlcs.Characters.Attributes;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.UI
{
    [RequireComponent(typeof(IAttributesDisplay))]
    public class AttributesDisplayContainer : MonoBehaviour
    {

        IAttributesDisplay attrDisplay;

        public void Refresh(IAttributeSet attributes)
        {
            // Awareness and Quickness pass a plain value as well as the main one, because those
            // two interface setters take both.
            attrDisplay.SetAwareness(attributes.Awareness, attributes.AwarenessPlain);
            attrDisplay.SetCharisma(attributes.Charisma);
            attrDisplay.SetConstitution(attributes.Constitution);
            attrDisplay.SetCoordination(attributes.Coordination);
            attrDisplay.SetEndurance(attributes.Endurance);
            attrDisplay.SetIntellect(attributes.Intellect);
            attrDisplay.SetQuickness(attributes.Quickness, attributes.QuicknessPlain);
            attrDisplay.SetStrength(attributes.Strength);

        }

        private void Awake()
        {
            attrDisplay = GetComponent<IAttributesDisplay>();
        }
    }
}
