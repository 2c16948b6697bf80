/*
 * Holds a player's decorations with quantities, and offers plain or ordered listings, counts by
 * id, a total score and clearing.
 */
using System;
using System.Collections.Generic;

namespace Vellezo.Rlcs.Characters.Decorations {
    public interface IDecorationsCase {
        event EventHandler<Decoration> DecorationAdded;
        void AddDecoration(Decoration decoration, int quantity);
        IEnumerable<DecorationRow> RetrieveDecorations();
        IEnumerable<DecorationRow> RetrieveOrderedDecorations();
        int DecorationQuantity(string decorationId);
        void Clear();
        int GetTotalDecorationsScore();
        bool HasDecorations();
    }
}
