/*
 * Instantiates tiles from a prototype under the map's tile container, picks a random sprite
 * variant and may attach an opportunity by a random roll. MakeTile also copies the supply level
 * from RichAreasMatrix when the position has an entry, while MakeFixedSupplyTile keeps the
 * prototype's value. Only tiles made after SetOpportunity is called can receive an opportunity.
 */
using Vellezo.Rlcs.Foraging.Opportunities;
using Vellezo.Rlcs.Rng;
using UnityEngine;

namespace Vellezo.Rlcs.Foraging
{
    public class TileMaker
    {
        private Tile tileModel;
        private IMap map;
        private Opportunity opportunity;
        private int opportunityRarity;

        public TileMaker(Tile tileModel, IMap map)
        {
            this.tileModel = tileModel;
            this.map = map;
        }
        
        public void SetOpportunity(Opportunity opportunity, int rarity)
        {
            this.opportunity = opportunity;
            opportunityRarity = rarity;
        }

        public void MakeTile(Vector2 node)
        {
            Tile newTile = CreateTile(node);

            // Positions missing from the matrix keep the supply level serialized on the prototype.
            if (map.RichAreasMatrix.ContainsKey(node))
            {
                newTile.SupplyLevel = map.RichAreasMatrix[node];
            }
        }

        public void MakeFixedSupplyTile(Vector2 node)
        {
            CreateTile(node);
        }

        private Tile CreateTile(Vector2 node)
        {
            Tile newTile = Object.Instantiate<Tile>(tileModel, map.TileContainerTransform, false);
            // The two-argument Vector3 constructor sets z to 0.
            newTile.transform.position = new Vector3(node.x, node.y);

            SpriteRenderer rend = newTile.GetComponent<SpriteRenderer>();

            // With three sprites the roll spans indices 0 to 2; a single sprite skips the roll.
            if (newTile.Sprite.Length > 1) //there are variations of the sprite
            {
                rend.sprite = newTile.Sprite[RandomLocator.RandomGenerator.RollInterval(0, newTile.Sprite.Length - 1)];
            }
            else
            {
                rend.sprite = newTile.Sprite[0];
            }

            // A rarity of 0, the value until SetOpportunity is called, disables opportunities
            // without rolling; a positive rarity is passed to RollOneToN.
            if (opportunityRarity > 0 && RandomLocator.RandomGenerator.RollOneToN(opportunityRarity))
            {
                newTile.Opportunity = opportunity;
            }
            
            return newTile;
        }
    }
}
