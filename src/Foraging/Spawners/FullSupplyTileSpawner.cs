/*
 * Places a given number of rich-area tiles and spreads extra resource values onto the unassigned
 * tiles in rings around each one. For each rich area it takes a position from the map, writes the
 * map's maximum supply level into RichAreasMatrix, builds the tile and removes it from
 * UnassignedTiles. It then adds a per-level value to every ring level reported by
 * RichAreaSurroundingLevels. RichAreasMatrix is shared map state that TileMaker.MakeTile reads
 * when it creates a tile, so ring values only reach tiles built afterwards.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Vellezo.Rlcs.Foraging.Spawners
{
    class RichAreaSpawner
    {
        private TileMaker richAreaTileMaker;
        private IMap map;
        
        public RichAreaSpawner(TileMaker richAreaTileMaker, IMap map)
        {
            this.richAreaTileMaker = richAreaTileMaker;
            this.map = map;
        }
        
        public void SpawnRichAreas(int number)
        {
            for (int i = 0; i < number; i++)
            {
                Vector2 node = map.GetResourceAssignedPosition(false);

                //imprime o rich area no mapa
                if(map.RichAreasMatrix.ContainsKey(node) == true)
                {
                    map.RichAreasMatrix[node] = map.RichAreaMaxSupplyLevel;
                }
                else
                {
                    map.RichAreasMatrix.Add(node, map.RichAreaMaxSupplyLevel);
                }

                richAreaTileMaker.MakeTile(node);
                // Once the centre is out of UnassignedTiles, the ring scans, which keep only
                // unassigned tiles, never add to it.
                map.UnassignedTiles.Remove(node);

                //setar supplies da area players
                foreach(int surroundingLevel in map.RichAreaSurroundingLevels())
                {
                    RichAreaSurroundings(node, surroundingLevel);
                }                               
            }
        }

        //enche as camadas de resources ao redor da rich area
        private void RichAreaSurroundings(Vector2 richArea, int surroundingLevel)
        {           
            List<Vector2> level = GetLevel(richArea, surroundingLevel);

            foreach (Vector2 node in level)
            {
                int resourceValue = map.GetAreaResourceLevel(surroundingLevel);

                // Overlapping rings from nearby rich areas add up: a tile inside two level-1 rings
                // receives the level-1 value twice.
                if (map.RichAreasMatrix.ContainsKey(node))
                {
                    map.RichAreasMatrix[node] += resourceValue;
                }
                else
                {
                    map.RichAreasMatrix.Add(node, resourceValue);
                }
            }
        }

        //retorna um quadrado a partir do ponto passado. retorna soh os nós disponíveis
        private List<Vector2> GetLevel(Vector2 node, int surroundingLevel)
        {
            List<Vector2> level = new List<Vector2>();

            // Scans the (2L+1) by (2L+1) square around the centre; for L = 2 that is 25 candidate
            // points.
            for (int x = -surroundingLevel; x <= surroundingLevel; x++)
            {
                for (int y = -surroundingLevel; y <= surroundingLevel; y++)
                {
                    // Points whose Euclidean distance is under L are skipped, keeping only an
                    // outer band. For L = 2, offset (1,1) at about 1.41 is skipped, while (2,0) at
                    // 2 and (1,2) at about 2.24 are kept.
                    Vector2 target = new Vector2(node.x + x, node.y + y);

                    //check if the new vector is it in the surrounding already
                    if (Vector2.Distance(node, target) < surroundingLevel)
                        continue;
                                        
                    // Tiles that are already built, including the rich-area centres, are not in
                    // UnassignedTiles and so get no ring value.
                    if (map.UnassignedTiles.Contains(target))
                    {
                        level.Add(target);
                    }
                }
            }
            return level;
        }
    }
}
