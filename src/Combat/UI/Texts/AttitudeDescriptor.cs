/*
 * Reacts to an attitude slider by labelling the attack and defense descriptors with plus or minus
 * marks and briefly showing them. OnEnable subscribes to the slider, localizes both base
 * descriptors and hides the fader; OnDisable undoes all three. Each slider change rewrites both
 * texts and restarts the show-then-fade sequence. A centered slider instead hides the descriptors
 * at once.
 */
using Vellezo.Rlcs.Combat.UI.Sliders;
using Vellezo.Rlcs.Common.UI;
using Vellezo.Rlcs.Interface.Localization;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.UI.Texts
{
    public class AttitudeDescriptor : MonoBehaviour
    {
        [SerializeField]
        private AttitudeSlider attitudeSlider;

        [SerializeField]
        private Text txtDescrAttack;

        [SerializeField]
        private Text txtDescrDefense;

        [Space(10)]
        [SerializeField]
        private PlainFader descriptorsFader;


        [Space(10)]
        [SerializeField]
        private string descrAttackLocKey;

        [SerializeField]
        private string descrDefenseLocKey;

        private string descrAttack;
        private string descrDefense;

        private void OnEnable()
        {
            // The subscription is paired with the removal in OnDisable, so a disabled descriptor
            // never gets slider events.
            attitudeSlider.SliderChanged += AttitudeSlider_SliderChanged;

            // Localized strings are cached on each enable, so the handler only appends suffixes to
            // them and does no lookups per change.
            ILocalizer translator = TranslationLocator.Translator;
            descrAttack = translator.LocalizeKey(descrAttackLocKey);
            descrDefense = translator.LocalizeKey(descrDefenseLocKey);

            // Starts hidden until the slider first moves.
            descriptorsFader.InstantHide();
        }

        private void OnDisable()
        {
            attitudeSlider.SliderChanged -= AttitudeSlider_SliderChanged;

            // Stops any fade running from ShowDescriptors so it cannot make the hidden descriptors
            // visible again later.
            StopAllCoroutines();
            descriptorsFader.InstantHide();
        }

        private void AttitudeSlider_SliderChanged(object sender, float normalizedValue)
        {
            // Mathf.Approximately tests the three exact stops first: 1 is full attack, 0.5 is
            // neutral and 0 is full defense. The range checks after them only see values that are
            // not near a stop.
            if(Mathf.Approximately(normalizedValue, 1f))
            {
                UpdateAttackText("++");
                UpdateDefenseText("--");
                ShowDescriptors();
            }
            else if(Mathf.Approximately(normalizedValue, 0.5f))
            {
                // The neutral position shows nothing, so the descriptors vanish at once without a
                // fade.
                descriptorsFader.InstantHide();
            }
            else if(Mathf.Approximately(normalizedValue, 0f))
            {
                UpdateAttackText("--");
                UpdateDefenseText("++");
                ShowDescriptors();
            }
            else if(normalizedValue < 1f && normalizedValue > 0.5f)
            {
                // For example, 0.75 lands here and gives attack "+" and defense "-".
                UpdateAttackText("+");
                UpdateDefenseText("-");
                ShowDescriptors();
            }
            else
            {
                // Any remaining value lands here, for example 0.3, which gives attack "-" and
                // defense "+".
                UpdateAttackText("-");
                UpdateDefenseText("+");
                ShowDescriptors();
            }
        }

        private void UpdateAttackText(string suffix)
        {
            UpdateText(txtDescrAttack, descrAttack, suffix);
        }

        private void UpdateDefenseText(string suffix)
        {
            UpdateText(txtDescrDefense, descrDefense, suffix);
        }

        private void UpdateText(Text txt, string baseDescriptor, string suffix)
        {
            txt.text = baseDescriptor + suffix;
        }

        private void ShowDescriptors()
        {
            // Stopping earlier coroutines first means rapid slider moves restart the sequence:
            // snap fully visible, then run Fade(0) from the start. This avoids two fades running
            // at once.
            StopAllCoroutines();
            descriptorsFader.InstantFullyVisible();
            StartCoroutine(descriptorsFader.Fade(0));
        }

        void OnValidate()
        {

        }
    }
}
