/*
 * Asset holding two localization keys for one combat event, a brief one and a full log one. Each
 * getter resolves its key through the localizer passed in, so one asset can give text in whatever
 * language that localizer serves.
 */
namespace Vellezo.Rlcs.Combat.Messages {
    using Vellezo.Rlcs.Interface.Localization;
    using UnityEngine;

    [CreateAssetMenu(fileName = "CombatMessageTemplate", menuName = "Rlcs/Combat/MessageTemplate")]
    public class CombatMessageTemplate : ScriptableObject {
        [SerializeField]
        [Tooltip("Brief message localization key")]
        private string basicMessage;
        [SerializeField]
        [Tooltip("Full log message localization key")]
        private string logMessage;

        public string GetLocalizedBasicMessage(ILocalizer translator) {
            return translator.LocalizeKey(basicMessage);
        }

        public string GetLocalizedLogMessage(ILocalizer translator) {
            return translator.LocalizeKey(logMessage);
        }

        private void OnValidate() {
            
        }
    }
}
