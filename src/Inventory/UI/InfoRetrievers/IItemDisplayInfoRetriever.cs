/*
 * Produces an ItemInfoForDisplay through one parameterless RetrieveInfo call.
 */
namespace Vellezo.Rlcs.Inventory.UI.InfoRetrievers
{
    /// <summary>
    /// 
    /// PATTERNS: STRATEGY
    /// </summary>
    public interface IItemDisplayInfoRetriever
    {
        ItemInfoForDisplay RetrieveInfo();
    }
}
