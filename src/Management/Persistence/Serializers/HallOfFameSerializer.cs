/*
 * Reads and writes the Hall of Fame file under the persistent data path, building a new low-level
 * serializer from the reader or writer factory for each call. A missing file reads as null, and
 * any read failure becomes a HallOfFameCorruptedException. Each successful write raises HoFChanged
 * so that listeners can refresh.
 */
using Vellezo.Rlcs.Management.Persistence.Data;
using Vellezo.Rlcs.Management.Persistence.Exceptions;
using System;
using System.IO;
using UnityEngine;

namespace Vellezo.Rlcs.Management.Persistence.Serializers
{
    /// <summary>
    /// Serializer for the Hall of Fame
    /// </summary>
    public class HallOfFameSerializer : ScriptableObject, IHallOfFameSerializer
    {
        [SerializeField, Tooltip("Path to append to the usual persistenDataPath")]
        private string saveDir;

        [SerializeField, Tooltip("Hall of Fame file name")]
        private string fileName;

        /// <summary>
        /// Only exposed through SizeLimit; this class writes whatever list it is given.
        /// </summary>
        [SerializeField, Tooltip("Maximum number of entries in the Hall of Fame")]
        private int sizeLimit;

        [SerializeField, Tooltip("This will create objects that read the file and retrieve serialized data")]
        private LowLevelSerializerFactory fileReaderFactory;

        [SerializeField, Tooltip("This will create objects that write data on a file")]
        private LowLevelSerializerFactory fileWriterFactory;

        public event EventHandler HoFChanged;

        public int SizeLimit => sizeLimit;

        /// <summary>
        /// Reads the Hall of Fame; null if there is none yet.
        /// </summary>
        public HallOfFameList GetCurrentHallOfFame()
        {
            // Checked before the try, so a missing file is not reported as corruption.
            if (!File.Exists(HallOfFameFullPath))
            {
                return null;
            }

            try
            {
                HallOfFameEntriesSerializer hofSer = new HallOfFameEntriesSerializer(fileReaderFactory.MakeLowLevesSerializer());
                return hofSer.Read(HallOfFameFullPath);
            }
            catch (Exception ex)
            {
                // Any exception from opening or parsing is wrapped, with the original kept as the
                // inner exception.
                throw new HallOfFameCorruptedException("The Hall of Fame file cannot be read: " + HallOfFameFullPath, ex);
            }
        }

        public void WriteHallOfFame(HallOfFameList hofEntries)
        {
            if (!Directory.Exists(HallOfFameFullDir))
            {
                // The directory may not exist before the first write; CreateDirectory also makes
                // any missing parent folders.
                Directory.CreateDirectory(HallOfFameFullDir);
            }

            HallOfFameEntriesSerializer hofSer = new HallOfFameEntriesSerializer(fileWriterFactory.MakeLowLevesSerializer());
            hofSer.Write(HallOfFameFullPath, hofEntries);

            // Raised only after the write returns; if writing throws, listeners are not told.
            HoFChanged?.Invoke(this, EventArgs.Empty);
        }

        private string HallOfFameFullDir
        {
            get
            {
                // Example: saveDir "hof" and fileName "hof.dat" give
                // persistentDataPath/hof/hof.dat.
                return Path.Combine(Application.persistentDataPath, saveDir);
            }
        }

        private string HallOfFameFullPath
        {
            get
            {
                return Path.Combine(HallOfFameFullDir, fileName);
            }
        }
    }
}
