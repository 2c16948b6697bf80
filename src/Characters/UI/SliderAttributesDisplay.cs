/*
 * Implements IAttributesDisplay with one slider per attribute. Awake sets every slider's range
 * from the CharacterLimitsSettings asset. Each setter then writes its value, and for the six
 * attributes with a fill image, a value above the maximum switches that fill to the superhuman
 * sprite. The plain values given for quickness and awareness are not used.
 */
using Vellezo.Rlcs.Combat.Settings;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Characters.UI
{
    public class SliderAttributesDisplay : MonoBehaviour, IAttributesDisplay
    {
        [Header("Sliders")]
        [SerializeField]
        Slider sldStrength;
        [SerializeField]
        Slider sldEndurance;
        [SerializeField]
        Slider sldConstitution;
        [SerializeField]
        Slider sldQuickness;
        [SerializeField]
        Slider sldCoordination;
        [SerializeField]
        Slider sldCharisma;
        [SerializeField]
        Slider sldAwareness;
        [SerializeField]
        Slider sldIntellect;

        [Header("Fill Image components")]
        [SerializeField]
        Image fillStrength;
        [SerializeField]
        Image fillEndurance;
        [SerializeField]
        Image fillConstitution;
        [SerializeField]
        Image fillQuickness;
        [SerializeField]
        Image fillCoordination;
        [SerializeField]
        Image fillAwareness;

        [Space(5)]
        [SerializeField, Tooltip("Fill sprite used for superhuman values")]
        Sprite superHumanFill;

        [Space(10)]
        [Header("Configuration")]
        [SerializeField]
        CharacterLimitsSettings characterLimits;


        public void SetStrength(int value)
        {
            SetSlider(sldStrength, value, fillStrength);
        }

        public void SetEndurance(int value)
        {
            SetSlider(sldEndurance, value, fillEndurance);
        }

        public void SetConstitution(int value)
        {
            SetSlider(sldConstitution, value, fillConstitution);
        }

        public void SetQuickness(int value, int valuePlain)
        {
            SetSlider(sldQuickness, value, fillQuickness);
        }

        public void SetCoordination(int value)
        {
            SetSlider(sldCoordination, value, fillCoordination);
        }

        /// <summary>
        /// Charisma has no fill image, so it uses the plain overload, and a value above the maximum
        /// only fills the bar.
        /// </summary>
        public void SetCharisma(int value)
        {
            SetSlider(sldCharisma, value);
        }

        public void SetAwareness(int value, int valuePlain)
        {
            SetSlider(sldAwareness, value, fillAwareness);
        }

        public void SetIntellect(int value)
        {
            SetSlider(sldIntellect, value);
        }



        /// <summary>
        /// The ranges must be in place before any setter runs, because the superhuman check
        /// compares against maxValue.
        /// </summary>
        private void Awake()
        {
            InitSlider(sldStrength);
            InitSlider(sldEndurance);
            InitSlider(sldConstitution);
            InitSlider(sldQuickness);
            InitSlider(sldCoordination);
            InitSlider(sldCharisma);
            InitSlider(sldAwareness);
            InitSlider(sldIntellect);
        }


        /// <summary>
        /// Slider clamps the assigned value to its range, so a value above the maximum shows as a
        /// full bar.
        /// </summary>
        private void SetSlider(Slider sldAttr, int value)
        {
            sldAttr.value = value;
        }

        private void SetSlider(Slider sldAttr, int value, Image fillAttr)
        {
            SetSlider(sldAttr, value);

            // The check uses the raw argument rather than the clamped slider value, so it still
            // sees values beyond the range. For example, with a maximum of 20, a strength of 23
            // fills the bar and switches the sprite.
            if (value > sldAttr.maxValue)
            {
                // overrideSprite takes precedence over the Image's own sprite, and this class only
                // ever sets it.
                fillAttr.overrideSprite = superHumanFill;
            }
        }

        private void InitSlider(Slider sldAttr)
        {
            sldAttr.minValue = characterLimits.MinValue;
            sldAttr.maxValue = characterLimits.MaxValue;
        }

        private void OnValidate()
        {

        }
    }
}
