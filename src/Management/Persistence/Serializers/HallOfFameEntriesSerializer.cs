/*
 * Reads and writes a HallOfFameList through the low-level serializer it is given. Reading asks
 * that serializer for raw data and converts it to HallOfFameList; writing passes the list straight
 * through.
 */
using Vellezo.Rlcs.Management.Persistence.Data;

namespace Vellezo.Rlcs.Management.Persistence.Serializers
{
    /// <summary>
    /// Low level serializer for HallOfFameList entries
    /// </summary>
    public class HallOfFameEntriesSerializer
    {
        private ILowLevelSerializer serializer;

        public HallOfFameEntriesSerializer(ILowLevelSerializer serializer)
        {
            this.serializer = serializer;
        }

        public HallOfFameList Read(string gameFullPath)
        {
            SerializedReadData readData = serializer.Read(gameFullPath);
            return readData.DataConverter.ConvertData<HallOfFameList>();
        }

        public void Write(string gameFullPath, HallOfFameList saveData)
        {
            serializer.Write(gameFullPath, saveData);
        }
    }
}
