/*
 * Carries first-throw damage over to the phalanx. RegisterFirstThrowEffect stores the base damage
 * of the player's carried javelin. ApplyConsequences later subtracts it from the first enemy in
 * the collection, which is treated as the phalanx.
 */
namespace Vellezo.Rlcs.Combat.PreliminaryLosses {
    using System.Collections.Generic;
    using System.Linq;
    using Vellezo.Rlcs.Characters;
    using Vellezo.Rlcs.Combat.Actions.Helpers;

    public class PhalanxFirstThrowConsequenceApplier : IFirstThrowConsequenceApplier {
        private ThrowActionHelper throwHelper;
        private int damageFromThrow;

        public PhalanxFirstThrowConsequenceApplier(ThrowActionHelper throwHelper) {
            this.throwHelper = throwHelper;
            this.damageFromThrow = 0;
        }

        public void ApplyConsequences(ICollection<ICharacter> enemies) {
            // Zero stored damage covers both a throw with no effect and RegisterFirstThrowEffect
            // never having been called.
            if (damageFromThrow == 0) {
                return;
            }

            ICharacter phalanx = enemies.FirstOrDefault();
            if (phalanx == null) {
                UnityEngine.Debug.LogWarning("No phalanx was found when applying first throw consequences");
                return;
            }

            // The loss is capped at health minus one, so the throw never kills the phalanx. For
            // example, 30 damage against 12 health removes 11 and leaves 1.
            phalanx.Stats.Health -= UnityEngine.Mathf.Min(this.damageFromThrow, phalanx.Stats.Health - 1);
        }

        public void RegisterFirstThrowEffect(IPlayer player) {
            this.damageFromThrow = this.throwHelper.GetBaseDamage(player.Inventory.Javelin.CarriedJavelin, player);
        }
    }
}
