/*
 * Presents an award by instantiating a copy of the DecorationAwardedDisplay prefab. The copy is
 * filled with the localized title, the localized intro text, the quantity and the icon, and given
 * the callback to run when it closes.
 */
using Vellezo.Rlcs.Characters.UI;
using Vellezo.Rlcs.Interface.Localization;
using UnityEngine;
using UnityEngine.Events;

namespace Vellezo.Rlcs.Characters.Decorations
{
    public class SimilAlertDecorationFeedback : IDecorationFeedback
    {
        private DecorationAwardedDisplay displayPrefab;

        public SimilAlertDecorationFeedback(DecorationAwardedDisplay displayPrefab)
        {
            this.displayPrefab = displayPrefab;
        }

        public void GiveFeedback(Decoration decoration, int quantity, string introTextLocKey, UnityAction afterFeedbackCallback)
        {
            DecorationAwardedDisplay display = Object.Instantiate(displayPrefab);
            // The localizer comes from the static TranslationLocator at call time, not through the
            // constructor.
            ILocalizer translator = TranslationLocator.Translator;
            display.SetText(translator.LocalizeKey(decoration.DecorationTitle), translator.LocalizeKey(introTextLocKey), quantity);
            display.SetImage(decoration.Icon);
            display.SetOnCloseCallback(afterFeedbackCallback);
        }
    }
}
