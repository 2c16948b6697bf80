/*
 * Scene component that turns extra-duty results into alerts. ProduceOutput sends the base message,
 * one slot each for the Comrades and Superior opinion changes, and a mood line when mood changed.
 * ProduceUnfitRankOutput sends a single localized line. ProduceEncounterOutput sends a localized
 * line together with the narration's StartNarration method, and does nothing when no narration is
 * given. Lines are localized with the translator read at call time.
 */
using Vellezo.Rlcs.Characters.Relationships;
using Vellezo.Rlcs.Dialogue;
using Vellezo.Rlcs.Dialogue.Messages;
using Vellezo.Rlcs.Interface.Localization;
using Vellezo.Rlcs.Management.Alerts;
using System.Collections.Generic;
using UnityEngine;
using static UnityEngine.Debug;

namespace Vellezo.Rlcs.Lull.Misc
{
    public class ExtraDutyMessenger : MonoBehaviour
    {
        [SerializeField]
        private string message;
        [SerializeField]
        private string unfitRankMessage;
        [SerializeField]
        private string encounterMessage;

        [SerializeField]
        private AlteredValueTemplate alteredValueMessageTpl;

        /////////////////////////////////////////////////////////////

        public void ProduceOutput(Opinions opinions, 
            int comradesOpVariation, int superiorOpVariation, int moodVariation)
        {
            var locator = TranslationLocator.Translator;

            // The two opinion slots are always present. A zero variation fills its slot with
            // string.Empty rather than leaving it out, so the list always has at least three
            // entries.
            var outputMessages = new List<string>
            {
                locator.LocalizeKey(message),
                OpinionNotice(comradesOpVariation, opinions.Comrades, locator),
                OpinionNotice(superiorOpVariation, opinions.Superior, locator),
            };


            // Unlike the opinion slots, a zero mood change adds no entry.
            if(moodVariation != 0)
            {
                outputMessages.Add(alteredValueMessageTpl.ComposeMoodMessage(moodVariation, locator));
            }


            AlertDispatcher.Dispatch(outputMessages);
        }

        public void ProduceUnfitRankOutput()
        {
            AlertDispatcher.Dispatch(TranslationLocator.Translator.LocalizeKey(unfitRankMessage));
        }

        public void ProduceEncounterOutput(Narration encounterNarration)
        {
            if (encounterNarration != null)
            {
                // StartNarration is passed as a method, not called here, so when it runs is up to
                // AlertDispatcher.
                AlertDispatcher.Dispatch(TranslationLocator.Translator.LocalizeKey(encounterMessage),
                    encounterNarration.StartNarration);
            }
        }

        /////////////////////////////////////////////////////////////

        private string OpinionNotice(int opVariation, Opinion op, ILocalizer translator)
        {
            // An unchanged opinion gets an empty string, so no variation message is composed for
            // it.
            if(opVariation == 0)
            {
                return string.Empty;
            }
            else
            {
                return alteredValueMessageTpl.ComposeOpinionMessage(op.NameLocalizationKey,
                    opVariation, translator);
            }
        }

        /////////////////////////////////////////////////////////////

        #region Debug

        private void OnValidate()
        {
        }

        #endregion
    }
}
