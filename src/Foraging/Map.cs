/*
 * Builds the foraging grid when it wakes. It places the player on the bottom row, splits the map
 * into subgrids that are far enough from the start, and collects every cell coordinate into a set
 * of unassigned tiles. It then fills the map in a fixed order: start tile, settlements, rich
 * areas, forests, hills, and finally plains on whatever cells remain. The spawners read the map's
 * state through IMap: random unassigned cells, subgrid positions for resources, and rich-area
 * resource levels. MapLoaded is raised in Start, after generation has finished.
 */
using Vellezo.Rlcs.Characters.Relationships;
using Vellezo.Rlcs.Foraging.Movement;
using Vellezo.Rlcs.Foraging.Opportunities;
using Vellezo.Rlcs.Foraging.Spawners;
using Vellezo.Rlcs.Rng;
using Vellezo.Rlcs.Characters;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vellezo.Rlcs.Foraging
{
    /// <summary>
    /// Generates the map used for the foraging session.
    /// </summary>
    public class Map : MonoBehaviour, IMap
    {
        public event EventHandler MapLoaded;

        [SerializeField]
        private int height;
        [SerializeField]
        private int width;

        [SerializeField]
        [Tooltip("For assigning specific resources, the map will be divided into square subgrids, each one of them equal to this size")]
        [Range(5, 10)]
        private int subGridSize;

        [Space(10)]
        [SerializeField]
        private ForagingMover foragingMover;

        [Space(10)]
        [SerializeField]
        private ForagingMapDistanceSet distanceSettings;

        //TILES
        [Space(10)]
        [SerializeField]
        private Tile startTile;
        [SerializeField]
        private Tile plainTile;
        [SerializeField]
        private Tile forestTile;
        [SerializeField]
        private Tile settlementTile;
        [SerializeField]
        private Tile hillTile;


        //FOREST
        [Space(10)]
        [Header("Forests")]
        [SerializeField]
        private int forestStartingPoints;

        [SerializeField]
        [Range(0, 1)]
        private float forestSpawnChance;

        //HILL
        [Space(10)]
        [Header("Hills")]
        [SerializeField]
        private int hillStartingPoints;

        [SerializeField]
        [Range(0, 1)]
        private float hillSpawnChance;

        //SETTLEMENT
        [Space(10)]
        [Header("Settlements")]
        [SerializeField]
        private int minSettlements;
        [SerializeField]
        private int maxSettlements;

        [SerializeField]
        private SuperiorOpinionSettlementsModifier supOpinionSettlementsModifier;

        // RICH AREAS
        [Space(10)]
        [Header("Rich areas")]
        [SerializeField]
        [Tooltip("Min number of rich areas spawned")]
        private int richAreasMin;
        [SerializeField]
        [Tooltip("Max number of rich areas spawned")]
        private int richAreasMax;
        [SerializeField]
        [Tooltip("Rich area center resources level")]
        private int richFullLevel;

        [SerializeField]
        private AreaResourceInterval[] richAreaResourceLevels;


        //OPPORTUNITIES
        [Space(10)]
        [Header("Opportunities")]
        [SerializeField]
        private Opportunity fishingOpportunity;
        [SerializeField]
        private int fishingRarity;

        [Space(5)]
        [SerializeField]
        private Opportunity huntingOpportunity;
        [SerializeField]
        private int huntingRarity;

        [Space(5)]
        [SerializeField]
        private Opportunity findingOpportunity;
        [SerializeField]
        private int findingRarity;

        /// <summary>
        /// Cells not yet given a tile. The set starts with every grid coordinate, and
        /// GeneratePlains turns whatever is left into plains.
        /// </summary>
        private HashSet<Vector2> unassignedTiles;
        private Dictionary<Vector2, float> richAreasMatrix;

        private IDistanceChecker distanceChecker;

        /// <summary>
        /// Candidate subgrids for resources. GetResourceAssignedPosition removes each one it picks,
        /// so a subgrid is handed out at most once.
        /// </summary>
        private List<MapSubGrid> subGrids;

        public int Height { get { return height; } }
        public int Width { get { return width; } }
        public int RichAreaMaxSupplyLevel { get { return richFullLevel; } }
        public HashSet<Vector2> UnassignedTiles { get { return unassignedTiles; } }
        public Dictionary<Vector2, float> RichAreasMatrix { get { return richAreasMatrix; } }
        public Transform TileContainerTransform { get { return transform; } }

        /// <summary>
        /// Picks an element by its position in the set's enumeration order, using a roll between 0
        /// and Count − 1.
        /// </summary>
        public Vector2 GetRandomUnassignedTile()
        {
            return unassignedTiles.ElementAt(RandomLocator.RandomGenerator.RollInterval(0, unassignedTiles.Count - 1));
        }

        /// <summary>
        /// For example, with an interval whose DistanceLevel is 2 and whose resources run from 3 to
        /// 6, distance 2 rolls a level between 3 and 6. A distance with no matching interval
        /// returns 0, and only the first matching interval is used.
        /// </summary>
        public int GetAreaResourceLevel(int distanceFromRichAreaCenter)
        {
            var area = richAreaResourceLevels.FirstOrDefault(ra => ra.DistanceLevel == distanceFromRichAreaCenter);

            if (area == null) { return 0; }

            return RandomLocator.RandomGenerator.RollInterval(area.MinResources, area.MaxResources);
        }

        public IEnumerable<int> RichAreaSurroundingLevels()
        {
            return richAreaResourceLevels.Select(ra => ra.DistanceLevel);
        }

        /// <summary>
        /// Settlements may only use subgrids flagged AllowSettlement. Other resources may use any
        /// remaining subgrid, including flagged ones.
        /// </summary>
        public Vector2 GetResourceAssignedPosition(bool isSettlement = false)
        {
            IEnumerable<MapSubGrid> suitableSubGrids;
            if (isSettlement)
            {
                suitableSubGrids = subGrids.Where(sg => sg.AllowSettlement);
            }
            else
            {
                suitableSubGrids = subGrids;
            }
            var selectedSubGrid = suitableSubGrids.ElementAt(RandomLocator.RandomGenerator.RollInterval(0, suitableSubGrids.Count() - 1));

            // The chosen subgrid is removed from the shared list, whatever kind of resource asked
            // for it.
            subGrids.Remove(selectedSubGrid);

            return selectedSubGrid.SelectPositionWithin();
        }

        private void Awake()
        {
            unassignedTiles = new HashSet<Vector2>();

            richAreasMatrix = new Dictionary<Vector2, float>();

            subGrids = new List<MapSubGrid>();

            // Integer division: with width 20 and height 30, columns run from −10 to 9 and rows
            // from −15 to 14, giving 600 cells. An odd width of 21 also gives halfWidth 10, so
            // only 20 columns are created.
            var halfHeight = height / 2;
            var halfWidth = width / 2;

            // Moves the player to the bottom row and keeps its x. The Vector3 constructor with two
            // arguments sets z to 0.
            foragingMover.transform.position = new Vector3(foragingMover.transform.position.x, -halfHeight);

            // The checker keeps this start position from the moment it is built, so the mover has
            // to be positioned first.
            distanceChecker = new SquareDistanceChecker(distanceSettings, foragingMover.transform.position);

            MakeSubGrids(-halfWidth, -halfHeight, distanceChecker);

            for (var i = -halfHeight; i < halfHeight; i++)
            {
                for (var j = -halfWidth; j < halfWidth; j++)
                {
                    unassignedTiles.Add(new Vector2(j, i));
                }
            }

            // Generation order matters: each step works on the unassigned cells left by the steps
            // before it, and plains fill the rest. The start cell is only removed from the set if
            // the mover's x matches a whole-number column inside the grid.
            GenerateStart(foragingMover.transform.position);

            GenerateSettlements();

            GenerateRichAreas();

            GenerateForests();

            GenerateHills();

            GeneratePlains();
        }

        private void Start()
        {
            MapLoaded?.Invoke(this, null);
        }

        private void GenerateStart(Vector2 playerStart)
        {
            var startSpawner = new TileMaker(startTile, this);
            startSpawner.MakeTile(playerStart);
            unassignedTiles.Remove(playerStart);
        }

        private void GenerateForests()
        {
            var forestSpawner = new TileMaker(forestTile, this);
            forestSpawner.SetOpportunity(huntingOpportunity, huntingRarity);

            TileSpawner tileSpawner = new TileSpawner(forestSpawnChance, this, forestSpawner);
            tileSpawner.SpawnTiles(forestStartingPoints);
        }

        private void GenerateHills()
        {
            var hillSpawner = new TileMaker(hillTile, this);
            hillSpawner.SetOpportunity(findingOpportunity, findingRarity);

            TileSpawner tileSpawner = new TileSpawner(hillSpawnChance, this, hillSpawner);
            tileSpawner.SpawnTiles(hillStartingPoints);
        }

        private void GenerateSettlements()
        {
            var settlementPicker = new TileMaker(settlementTile, this);
            SettlementSpawner settlementSpawner = new SettlementSpawner(settlementPicker, this);

            Opinions playerOpinions = PlayerLocator.GetPlayer().PlayerOpinions;
            var adjustedMin = supOpinionSettlementsModifier.AdjustMin(minSettlements, playerOpinions);
            var adjustedMax = supOpinionSettlementsModifier.AdjustMax(maxSettlements, playerOpinions);
            // The settlement count is rolled between bounds that
            // SuperiorOpinionSettlementsModifier adjusts according to the player's opinions.
            settlementSpawner.SpawnTiles(RandomLocator.RandomGenerator.RollInterval(adjustedMin, adjustedMax));
        }

        private void GenerateRichAreas()
        {
            RichAreaSpawner spawner = new RichAreaSpawner(new TileMaker(plainTile, this), this);
            spawner.SpawnRichAreas(RandomLocator.RandomGenerator.RollInterval(richAreasMin, richAreasMax));
        }

        private void GeneratePlains()
        {
            var plainPicker = new TileMaker(plainTile, this);
            plainPicker.SetOpportunity(fishingOpportunity, fishingRarity);

            foreach (var tilePos in unassignedTiles)
            {
                plainPicker.MakeTile(tilePos);
            }
        }

        /// <summary>
        /// Walks the map from its bottom-left corner in steps of subGridSize. Subgrids whose centre
        /// is too close to the start for both settlements and rich areas are dropped, so no
        /// resource is placed near the player's start.
        /// </summary>
        private void MakeSubGrids(int minX, int minY, IDistanceChecker distanceChecker)
        {
            for (var i = minX; i < width + minX; i += subGridSize)
            {
                for (var j = minY; j < height + minY; j += subGridSize)
                {
                    var bottomLeft = new Vector2(i, j);
                    // The corners are inclusive: with size 5 and bottom-left (−10, −15), top-right
                    // is (−6, −11), a 5 × 5 block. If the width or height is not a multiple of
                    // subGridSize, the last row or column of subgrids reaches past the map's edge.
                    var topRight = new Vector2(i + subGridSize - 1, j + subGridSize - 1);
                    MapSubGrid subGrid = new MapSubGrid(bottomLeft, topRight);

                    var center = subGrid.Center;

                    // The settlement distance is checked first, so a subgrid far enough for
                    // settlements is flagged and added once, without the rich-area check.
                    if (distanceChecker.IsSettlementDistantFromStart(center))
                    {
                        subGrid.AllowSettlement = true;
                        subGrids.Add(subGrid);
                    }
                    else if (distanceChecker.IsRichAreaDistantFromStart(center))
                    {
                        subGrids.Add(subGrid);
                    }
                }
            }
        }

        private void OnValidate()
        {

        }
    }
}
