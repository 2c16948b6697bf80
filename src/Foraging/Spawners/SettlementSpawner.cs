/*
 * Builds a given number of settlement tiles at positions handed out by the map and marks each
 * position as assigned. It uses TileMaker's fixed-supply path, so no RichAreasMatrix value is
 * applied.
 */
using System.Collections.Generic;


namespace Vellezo.Rlcs.Foraging.Spawners
{
    public class SettlementSpawner
    {
        private TileMaker settlementTileMaker;
        private IMap map;
        private IDistanceChecker distanceChecker;

        public SettlementSpawner(TileMaker settlementTileMaker, IMap map)
        {
            this.settlementTileMaker = settlementTileMaker;
            this.map = map;
        }

        public void SpawnTiles(int settlements)
        {
            for(int i = 0; i < settlements; i++)
            {
                // Passes true to GetResourceAssignedPosition, where the rich-area spawner passes
                // false.
                var place = map.GetResourceAssignedPosition(true);

                settlementTileMaker.MakeFixedSupplyTile(place);
                map.UnassignedTiles.Remove(place);
            }
        }        
    }
}
