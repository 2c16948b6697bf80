/*
 * Converts the current contents of an IDecorationsCase into a SavedDecorationsCase. Each row is
 * stored as its DecorationId and quantity, which is the form DecorationsLoader resolves back by
 * id.
 */
using Vellezo.Rlcs.Management.Persistence.Data;
using System.Collections.Generic;

namespace Vellezo.Rlcs.Characters.Decorations.Persistence
{
    public class DecorationsSaver
    {
        private IDecorationsCase decorationsCase;

        public DecorationsSaver(IDecorationsCase decorationsCase)
        {
            this.decorationsCase = decorationsCase;
        }

        public SavedDecorationsCase SaveDecorations()
        {
            List<SavedDecoration> decorations = new List<SavedDecoration>();
            foreach(DecorationRow row in decorationsCase.RetrieveDecorations())
            {
                decorations.Add(new SavedDecoration(row.Decoration.DecorationId, row.Quantity));
            }

            return new SavedDecorationsCase(decorations);
        }
    }
}
