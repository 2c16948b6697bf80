namespace Vellezo.Rlcs.Combat.Fighters.Regeneration
{
    /// <summary>
    /// ~ A NullObject pattern to avoid constant checking in <see cref="Combat.Fighters.Fighter"/>'s client code for the availability of a <see cref="ICooldownRegulator"/>
    /// </summary>
    public class NullCooldownRegulator : ICooldownRegulator
    {
        public void AddCooldown(int quantity) { }

        /// <summary>
        /// Always false, so a fighter using this regulator is never in cooldown; the other members
        /// do nothing.
        /// </summary>
        public bool IsCooldown() { return false; }

        public void ReduceCooldown() { }

        public void ResetCooldown() { }
    }
}
