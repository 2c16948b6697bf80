/*
 * Reads serialized data from a path, and writes any object to a path.
 */
namespace Vellezo.Rlcs.Management.Persistence.Serializers
{
    /// <summary>
    /// 
    /// PATTERNS: FACTORY
    /// </summary>
    public interface ILowLevelSerializer
    {
        SerializedReadData Read(string pathToRead);
        void Write(string pathToWrite, object objToWrite);
    }
}
