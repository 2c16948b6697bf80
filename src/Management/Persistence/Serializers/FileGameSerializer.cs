/*
 * Stores a single saved game as one file at persistentDataPath/saveDir/fileName, using factory
 * assets to build the low-level serializer for each read or write. Reading and writing use
 * separate factories, so each format is set independently, and every call builds a fresh
 * SavedGameSerializer around a new low-level serializer. Reads return null when no file exists,
 * writes first make sure the folder exists, and erase deletes the file only if it is present.
 */
using Vellezo.Rlcs.Management.Persistence.Data;
using System.IO;
using UnityEngine;

namespace Vellezo.Rlcs.Management.Persistence.Serializers
{
    /// <summary>
    /// Serialyzer for the entire Game
    /// </summary>
    public class FileGameSerializer : GameSerializer
    {
        [SerializeField, Tooltip("Path to append to the usual persistenDataPath")]
        private string saveDir;

        [SerializeField, Tooltip("Save file name")]
        private string fileName;

        [SerializeField, Tooltip("This will create objects that read the file and retrieve serialized data")]
        private LowLevelSerializerFactory fileReaderFactory;

        [SerializeField, Tooltip("This will create objects that write data on a file")]
        private LowLevelSerializerFactory fileWriterFactory;

        public override bool HasSavedGame
        {
            get
            {
                return File.Exists(SaveGameFullPath);
            }
        }

        public override SavedGame Read()
        {
            if (HasSavedGame)
            {
                SavedGameSerializer savedGameSer = new SavedGameSerializer(fileReaderFactory.MakeLowLevesSerializer());
                return savedGameSer.Read(SaveGameFullPath);
            }

            // When there is no saved file, callers get null rather than an exception.
            return null;
        }

        public override void Write(SavedGame gameData)
        {
            // Creates the folder first so that writing the file does not fail on a missing
            // directory.
            CreateSaveStructureIfNotExists();

            SavedGameSerializer savedGameSer = new SavedGameSerializer(fileWriterFactory.MakeLowLevesSerializer());
            savedGameSer.Write(SaveGameFullPath, gameData);
        }

        public override void Erase()
        {
            if (HasSavedGame)
            {
                File.Delete(SaveGameFullPath);

            }
        }

        public override void CreateSaveStructureIfNotExists()
        {
            if (!Directory.Exists(SaveGameFullDir))
            {
                Directory.CreateDirectory(SaveGameFullDir);
            }
        }

        private string SaveGameFullDir
        {
            get
            {
                // If saveDir is rooted, Path.Combine ignores persistentDataPath and uses saveDir
                // alone; an empty saveDir puts the file directly in persistentDataPath.
                return Path.Combine(Application.persistentDataPath, saveDir);
            }
        }

        private string SaveGameFullPath
        {
            get
            {
                return Path.Combine(SaveGameFullDir, fileName);
            }
        }

        #region unity
        private void OnValidate()
        {
        }
        #endregion
    }
}
