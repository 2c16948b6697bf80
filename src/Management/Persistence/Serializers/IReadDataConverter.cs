namespace Vellezo.Rlcs.Management.Persistence.Serializers
{
    /// <summary>
    /// 
    /// PATTERNS: STRATEGY
    /// </summary>
    public interface IReadDataConverter
    {
        /// <summary>
        /// T is chosen by the caller and has no constraint, so a wrong T is caught only at run
        /// time.
        /// </summary>
        T ConvertData<T>();
    }
}
