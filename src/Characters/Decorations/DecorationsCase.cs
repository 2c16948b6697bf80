/*
 * Keeps a player's awarded decorations as counts in a dictionary keyed by Decoration, whose
 * equality goes by DecorationId. Adding raises DecorationAdded. Contents are handed out as new
 * DecorationRow snapshots, and the total score sums each value times its count.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Decorations
{
    public class DecorationsCase : IDecorationsCase
    {
        private Dictionary<Decoration, int> decorations;
        public event System.EventHandler<Decoration> DecorationAdded;

        public DecorationsCase()
        {
            decorations = new Dictionary<Decoration, int>();
        }

        public void AddDecoration(Decoration decoration, int quantity)
        {
            if (decorations.ContainsKey(decoration))
            {
                // A repeated id accumulates: adding the same decoration with 1 and then 2 stores
                // 3. Quantities are not checked, so zero or negative counts are stored as given.
                decorations[decoration] += quantity;
            }
            else
            {
                decorations.Add(decoration, quantity);
            }

            DecorationAdded?.Invoke(this, decoration);
        }

        public void Clear()
        {
            // Clear raises no event.
            decorations.Clear();
        }

        public IEnumerable<DecorationRow> RetrieveDecorations()
        {
            List<DecorationRow> list = new List<DecorationRow>();
            foreach (KeyValuePair<Decoration, int> d in decorations)
            {
                list.Add(new DecorationRow(d.Key, d.Value));
            }

            return list;
        }

        public int GetTotalDecorationsScore()
        {
            int totScore = 0;
            foreach(KeyValuePair<Decoration, int> d in decorations)
            {
                // Example: a value-10 decoration held twice and a value-5 one held once total 25.
                totScore += (d.Key.Value * d.Value);
            }

            Debug.Log("Total decorations score: " + totScore);
            return totScore;
        }

        public int DecorationQuantity(string decorationId)
        {
            // A linear search by id; an id that is not held returns 0.
            if(!decorations.Any(d => d.Key.DecorationId == decorationId))
            {
                return 0;
            }

            return decorations.Where(d => d.Key.DecorationId == decorationId).FirstOrDefault().Value;
        }

        public IEnumerable<DecorationRow> RetrieveOrderedDecorations()
        {
            // Highest value first, and because OrderByDescending is stable, equal values keep
            // dictionary order.
            return RetrieveDecorations().OrderByDescending(dr => dr.Decoration.Value);
        }

        public bool HasDecorations()
        {
            return decorations.Any();
        }
    }
}
