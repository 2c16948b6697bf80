/*
 * Looks up Decoration assets by DecorationId from a dictionary built once at construction.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vellezo.Rlcs.Characters.Decorations.Database
{
    public class DecorationDatabase : IDecorationsDatabase
    {
        public Dictionary<string, Decoration> decorationsDB;

        public DecorationDatabase(IEnumerable<Decoration> decorations)
        {
            // ToDictionary throws if two decorations share an id or if an id is null.
            decorationsDB = decorations.ToDictionary(d => d.DecorationId, d => d);
        }

        public Decoration GetDecoration(string decorationId)
        {
            // Null or empty ids return null silently, while unknown ids are logged as errors
            // before null is returned.
            if(string.IsNullOrEmpty(decorationId))
            {
                return null;
            }

            if (!decorationsDB.ContainsKey(decorationId))
            {
                Debug.LogError("Attempted to load unknown decoration: " + decorationId);
                return null;
            }

            return decorationsDB[decorationId];
        }
    }
}
