namespace Vellezo.Rlcs.Management.Persistence.Serializers
{
    /// <summary>
    /// Default low level read data converter. Do nothing
    /// </summary>
    public class SimpleReadDataConverter : IReadDataConverter
    {
        private object readData;

        public SimpleReadDataConverter(object readData)
        {
            this.readData = readData;
        }

        public T ConvertData<T>()
        {
            // A plain cast. A mismatched type throws InvalidCastException. A null readData with a
            // value-type T throws NullReferenceException.
            return (T)readData;
        }
    }
}
