/*
 * Builds the performer for the opening javelin throw. It pairs a Lua throw bridge with the
 * narration to play. The bridge is configured with the throw helper for the combat type, the throw
 * data and the altered-value template.
 */
namespace Vellezo.Rlcs.Combat.PreliminaryLosses {
    using UnityEngine;
    using Vellezo.Rlcs.Characters.LuaFunctions;
    using Vellezo.Rlcs.Combat.Actions.Helpers;
    using Vellezo.Rlcs.Dialogue;
    using Vellezo.Rlcs.Dialogue.Messages;

    public class FirstThrowPerformerFactory : ScriptableObject {
        [SerializeField]
        private ThrowActionHelper throwHelper;

        [SerializeField]
        private ThrowActionHelper vsPhalanxThrowHelper;

        [SerializeField]
        private AlteredValueTemplate alteredValueTemplate;

        [SerializeField]
        private Narration firstThrowDefaultNarration;

        public IFirstThrowPerformer MakeFirstThrowPerformer(FirstJavelinThrow throwData, CombatType combatType) {
            LuaFirstThrow luaFirstThrow = new LuaFirstThrow(GetHelper(combatType), throwData, alteredValueTemplate);
            // Null throw data gives a null narration, which makes the performer finish at once.
            // Otherwise the throw's own narration is used, or the default when the throw has none.
            Narration narration = (throwData == null) ? null : throwData.FirstThrowNarration ?? firstThrowDefaultNarration;

            return new DialogueFirstThrowPerformer(luaFirstThrow, narration);
        }

        /// <summary>
        /// Only the phalanx combat type gets its own helper; all other types share throwHelper.
        /// </summary>
        private ThrowActionHelper GetHelper(CombatType combatType) {
            if (combatType == CombatType.VsPhalanx) {
                return this.vsPhalanxThrowHelper;
            } else {
                return this.throwHelper;
            }
        }

        private void OnValidate() {

        }
    }
}
