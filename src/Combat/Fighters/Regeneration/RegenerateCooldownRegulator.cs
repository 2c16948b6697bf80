/*
 * Per-fighter cooldown counter. AddCooldown adds to the count, IsCooldown reports whether it is
 * positive, ReduceCooldown lowers it by one, and ResetCooldown sets it to zero.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Combat.Fighters.Regeneration
{
    public class RegenerateCooldownRegulator : MonoBehaviour, ICooldownRegulator
    {
        private int cooldown;

        private void Awake()
        {
            ResetCooldown();
        }

        public void AddCooldown(int quantity)
        {
            cooldown += quantity;
        }

        public bool IsCooldown()
        {
            return cooldown > 0;
        }

        public void ReduceCooldown()
        {
            // The count never goes below zero: 3 becomes 2, while 0 is decremented to -1 and
            // clamped back to 0.
            cooldown = Mathf.Max(0, --cooldown);
        }

        public void ResetCooldown()
        {
            cooldown = 0;
        }
    }
}
