/*
 * Produces the end-of-combat text for rotation fights by localizing the last rotation message key
 * stored in the combat context, read at call time.
 */
namespace Vellezo.Rlcs.Combat.Rotation {
    using Vellezo.Rlcs.Interface.Localization;

    public class RotationCombatEndMessenger {
        private CombatContext context;

        public RotationCombatEndMessenger(CombatContext context) {
            this.context = context;
        }

        public string ProduceLocalizedEndMessage() {
            return TranslationLocator.Translator.LocalizeKey(context.ContextData.LastRotationMessage);
        }
    }
}
