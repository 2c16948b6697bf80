/*
 * Checks whether points lie at least a minimum distance from the player's start, comparing squared
 * lengths so no square root is needed. The minimums come from a ForagingMapDistanceSet and are
 * squared once, when the checker is built. Map uses it to decide which subgrid centres may hold
 * settlements or rich areas.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Rlcs.Foraging
{
    public class SquareDistanceChecker : IDistanceChecker
    {
        private ForagingMapDistanceSet distances;
        private Vector2 startingPoint;

        private float sqrStartToSettlementMin;
        private float sqrStartToRichAreaDistance;

        public SquareDistanceChecker(ForagingMapDistanceSet distances, Vector2 startingPoint)
        { 
            this.distances = distances;
            // The start point is copied when the checker is built, so later moves of the player do
            // not change it.
            this.startingPoint = startingPoint;

            InitSquares();
        }

        public bool IsSettlementDistantFromStart(Vector2 settlement)
        {
            return IsSqrDistance(settlement, startingPoint, sqrStartToSettlementMin);
        }

        public bool IsRichAreaDistantFromStart(Vector2 richArea)
        {
            return IsSqrDistance(richArea, startingPoint, sqrStartToRichAreaDistance);
        }

        /// <summary>
        /// A minimum of 8 becomes 64. A centre offset by (6, 6) from the start has a squared length
        /// of 72, so it counts as far enough.
        /// </summary>
        private void InitSquares()
        {
            sqrStartToSettlementMin = Mathf.Pow(distances.StartToSettlementMin, 2);
            sqrStartToRichAreaDistance = Mathf.Pow(distances.StartToRichAreaDistance, 2);
        }

        /// <summary>
        /// Returns true only if every point passes. An empty sequence returns true.
        /// </summary>
        private bool IsSqrDistance(IEnumerable<Vector2> pointsA, Vector2 pointB, float sqrDistance)
        {
            foreach (var point in pointsA)
            {
                if (!IsSqrDistance(point, pointB, sqrDistance))
                {
                    return false;
                }
            }
            return true;
        }

        private bool IsSqrDistance(Vector2 pointA, Vector2 pointB, float sqrDistance)
        {
            // The comparison is >=, so a point exactly at the minimum distance counts as far
            // enough.
            return (pointA - pointB).sqrMagnitude >= sqrDistance;
        }
    }
}
