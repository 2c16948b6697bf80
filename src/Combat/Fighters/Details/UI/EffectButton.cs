/*
 * One clickable icon for an active effect. InitEffectData copies the icon and the description's
 * localization key from the effect data and wires the click. A click localizes that key through
 * the current translator and sends the resulting text as an alert.
 */
using Vellezo.Rlcs.Combat.Fighters.Effects;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Management.Alerts;
using UnityEngine;
using UnityEngine.UI;

namespace Vellezo.Rlcs.Combat.Fighters.Details.UI
{
    public class EffectButton : MonoBehaviour
    {
        [SerializeField]
        [Tooltip("This button will show informations about the effect")]
        private Button btnShowEffectInfo;

        [SerializeField]
        [Tooltip("The image representing the effect. The image will we be assigned an appropriate Sprite at runtime, based on the represented effect.")]
        private Image imgEffect;

        /// <summary>
        /// Kept as a key, so the text is localized only when clicked, with whatever translator is
        /// current at that moment.
        /// </summary>
        private string infoLocKey;

        public void InitEffectData(EffectData data)
        {
            infoLocKey = data.DescriptionLocKey;
            imgEffect.sprite = data.Icon;
            btnShowEffectInfo.onClick.AddListener(ShowInfo);
        }

        private void ShowInfo()
        {
            AlertDispatcher.Dispatch(TranslationLocator.Translator.LocalizeKey(infoLocKey));
        }

        private void OnValidate()
        {
            
        }
    }
}
