/*
 * Restores saved decorations into a case: the case is cleared first, then each saved id is
 * resolved through the database and re-added with its quantity.
 */
using Vellezo.Rlcs.Characters.Decorations.Database;
using Vellezo.Rlcs.Management.Persistence.Data;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Decorations.Persistence
{
    public class DecorationsLoader
    {
        private IDecorationsCase decorationsCase;
        private IDecorationsDatabase decorationsDb;

        public DecorationsLoader(IDecorationsCase decorationsCase, IDecorationsDatabase decorationsDb)
        {
            this.decorationsCase = decorationsCase;
            this.decorationsDb = decorationsDb;
        }

        public void LoadDecorations(SavedDecorationsCase savedDecorations)
        {
            decorationsCase.Clear();
            foreach(SavedDecoration d in savedDecorations.Decorations)
            {
                Decoration decoration = decorationsDb.GetDecoration(d.DecorationId);
                // Ids the database cannot resolve, whether unknown, null or empty, are skipped, so
                // those awards are dropped from the loaded case and the load carries on.
                if (decoration == null)
                {
                    continue;
                }

                // Each add raises DecorationAdded once per saved entry.
                decorationsCase.AddDecoration(decoration, d.Quantity);
            }
        }
    }
}
