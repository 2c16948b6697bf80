/*
 * Reads preliminary damage, stance loss and whether a shield was lost.
 */
namespace Vellezo.Rlcs.Combat.PreliminaryLosses
{
    public interface IPreliminaryDamageReader
    {
        int ReadDamage();
        float ReadStanceLoss();
        bool ReadLostShield();
    }
}
