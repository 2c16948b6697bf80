using Vellezo.Rlcs.Characters.Decorations;
using Vellezo.Rlcs.Management.Persistence.Data;
using System.Collections.Generic;
using System.Linq;

namespace Vellezo.Rlcs.Common.Collections
{
    /// <summary>
    /// Decorations by identifier, used to turn saved decorations back into decorations.
    /// </summary>
    public class DecorationsDictionary
    {
        private Dictionary<string, Decoration> decorations;

        public DecorationsDictionary(Dictionary<string, Decoration> decorations)
        {
            this.decorations = decorations;
        }

        /// <summary>
        /// Makes the rows of the saved decorations, the most valuable first.
        /// </summary>
        public IEnumerable<DecorationRow> TransformIntoOrderedRows(SavedDecorationsCase savedDecorations)
        {
            // Every saved identifier must be a key. Because the query is lazy, an unknown one
            // throws KeyNotFoundException when the result is enumerated, not when this returns.
            // Rows of equal value keep their saved order.
            return savedDecorations.Decorations
                .Select(d => new DecorationRow(decorations[d.DecorationId], d.Quantity))
                .OrderByDescending(row => row.Decoration.Value);
        }
    }
}
