/*
 * Reads and writes a SavedGame through the low-level serializer passed in. Reading gets raw data
 * from that serializer and converts it to SavedGame; writing hands the object over unchanged,
 * mirroring HallOfFameEntriesSerializer.
 */
using Vellezo.Rlcs.Management.Persistence.Data;

namespace Vellezo.Rlcs.Management.Persistence.Serializers
{
    /// <summary>
    /// Higher level specific serializer for SavedGameData objects.
    /// </summary>
    public class SavedGameSerializer
    {
        private ILowLevelSerializer serializer;

        public SavedGameSerializer(ILowLevelSerializer serializer)
        {
            this.serializer = serializer;
        }

        public SavedGame Read(string gameFullPath)
        {
            SerializedReadData readData = serializer.Read(gameFullPath);
            return readData.DataConverter.ConvertData<SavedGame>();
        }

        public void Write(string gameFullPath, SavedGame saveData)
        {
            serializer.Write(gameFullPath, saveData);
        }
    }
}
