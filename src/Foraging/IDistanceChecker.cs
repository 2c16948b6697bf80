/*
 * Tells whether a rich area or settlement position lies distant from the start.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Foraging
{
    public interface IDistanceChecker
    {
        bool IsRichAreaDistantFromStart(Vector2 richArea);
        bool IsSettlementDistantFromStart(Vector2 settlement);
    }
}
