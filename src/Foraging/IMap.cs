/*
 * Describes a foraging map by height and width. It tracks unassigned tiles and rich areas keyed by
 * position. It returns resource levels by distance from a rich area's centre and positions for
 * resources, with settlements chosen by flag.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Rlcs.Foraging
{
    public interface IMap
    {
        int Height { get; }
        int Width { get; }
        int RichAreaMaxSupplyLevel { get; }
        Dictionary<Vector2, float> RichAreasMatrix { get; }
        Transform TileContainerTransform { get; }
        HashSet<Vector2> UnassignedTiles { get; }
        Vector2 GetRandomUnassignedTile();
        IEnumerable<int> RichAreaSurroundingLevels();
        int GetAreaResourceLevel(int distanceFromRichAreaCenter);
        Vector2 GetResourceAssignedPosition(bool isSettlement = false);
    }
}
