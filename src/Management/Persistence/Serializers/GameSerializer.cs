using Vellezo.Rlcs.Management.Persistence.Data;
using UnityEngine;

namespace Vellezo.Rlcs.Management.Persistence.Serializers
{
    /// <summary>
    /// Abstract <see cref="ScriptableObject"/> that can read and write game data to/from a medium.
    /// </summary>
    public abstract class GameSerializer : ScriptableObject, IGameSerializer
    {
        /// <summary>
        /// This is a ScriptableObject, so a concrete serializer can be chosen as an asset in the
        /// inspector.
        /// </summary>
        public abstract bool HasSavedGame { get; }

        /// <summary>
        /// FileGameSerializer returns null when no save exists.
        /// </summary>
        public abstract SavedGame Read();

        public abstract void Write(SavedGame gameData);

        public abstract void Erase();

        public abstract void CreateSaveStructureIfNotExists();
    }
}
