using Vellezo.Rlcs.Rng;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vellezo.Rlcs.Foraging.Spawners
{
    /// <summary>
    /// Grows patches of one tile type from random unassigned starts. Each of the 8 neighbours of a
    /// node joins with spawningChance.
    /// </summary>
    public class TileSpawner
    {
        private float spawningChance;
        private TileMaker tileMaker;
        private IMap map;    
        private List<Vector2> selectedNodes;
        private HashSet<Vector2> evaluatedNodes;
        public TileSpawner(float spawningChance, IMap map, TileMaker tileMaker)
        {
            this.spawningChance = spawningChance;
            this.tileMaker = tileMaker;
            this.map = map;
            evaluatedNodes = new HashSet<Vector2>();
            selectedNodes = new List<Vector2>();
        }

        /// <summary>
        /// numOfStartingPoints = numero de pontos de spawn. os pontos preferencialmente acabam sendo o terreno comum
        /// </summary>
        public void SpawnTiles(int numOfStartingPoints)
        {
            for (int i = 0; i < numOfStartingPoints; i++)
            {
                // Cleared per start, so a node rejected by one patch can still join a later one.
                evaluatedNodes.Clear();
                Vector2 landscape = map.GetRandomUnassignedTile();
                selectedNodes.Add(landscape);
         
                while (selectedNodes.Count > 0)
                {
                    // selectedNodes acts as a queue, because SpawnNode removes the first element.
                    // Growth is breadth-first and stops once no neighbour roll succeeds.
                    SpawnNode(selectedNodes.First());
                }                
            }
        }

        //spawns nodes around the starting points. the algorithm is supposed to have high chances of spawning the common terrain
        private void SpawnNode(Vector2 node)
        {
            evaluatedNodes.Add(node);
            
            foreach(Vector2 allowedNeighbour in GetAllowedNeighbours(node))
            {
                if (RandomLocator.RandomGenerator.Roll(spawningChance))
                {
                    selectedNodes.Add(allowedNeighbour);
                }
            }

            // The node leaves UnassignedTiles, so later patches and spawners skip it.
            tileMaker.MakeTile(node);
            map.UnassignedTiles.Remove(node);
            selectedNodes.Remove(node);
        }

        /// <summary>
        /// Gets the vector neighbours that are still to be distributed/not assigned yet
        /// </summary>
        private List<Vector2> GetAllowedNeighbours(Vector2 node)
        {
            List<Vector2> neighbouringTiles = new List<Vector2>();

            for (int x = -1; x <= 1; x++)
            {
                for (int y = -1; y <= 1; y++)
                {
                    //itera ao redor de node -1,-1,-1... 1,1,1. pula o no central
                    if (x == 0 && y == 0) continue;

                    //calcula os vizinhos possveis
                    Vector2 neighbour = new Vector2(node.x + x, node.y + y);

                    //checa se o nodea atual eh parte do mapa e se ainda n foi distribuido
                    if (map.UnassignedTiles.Contains(neighbour) && !evaluatedNodes.Contains(neighbour))
                    {
                        // Marked evaluated even if its roll fails. Within one patch, each
                        // neighbour gets one roll and is never queued twice.
                        evaluatedNodes.Add(neighbour);
                        neighbouringTiles.Add(neighbour);
                    }                    
                }
            }
            return neighbouringTiles;
        }
    }
}
