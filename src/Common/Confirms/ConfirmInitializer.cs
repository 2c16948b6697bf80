using Vellezo.Rlcs.Interface.Localization;
using UnityEngine.Events;

namespace Vellezo.Rlcs.Common.Confirms
{
    /// <summary>
    /// Everything a modal confirm needs: question, actions and the handler of its stop option
    /// </summary>
    public class ConfirmInitializer
    {
        private readonly IConfirmData data;

        public ConfirmInitializer(IConfirmData data)
        {
            this.data = data;
        }

        public UnityAction OkAction { get; set; }
        public UnityAction CancelAction { get; set; }
        /// <summary>
        /// ModalConfirmFactory.MakeModalConfirm sets this and overwrites any value assigned
        /// earlier.
        /// </summary>
        public IConfirmOptionWrapper StopConfirmOptionWrapper { get; set; }

        /// <summary>
        /// Localized on every read rather than once at construction, so it uses the translator
        /// current at that time.
        /// </summary>
        public string LocalizedQuestion => TranslationLocator.Translator.LocalizeKey(data.QuestionLocKey);
        public string StopShowingOptionName => data.StopShowingOptionName;
    }
}
