/*
 * Condition that is met in every case, for slots that must always pass.
 */
namespace Vellezo.Rlcs.Lull.Happenings.Conditions
{
    public class TrueCondition : Condition
    {
        public override bool IsMet()
        {
            return true;
        }
    }
}
