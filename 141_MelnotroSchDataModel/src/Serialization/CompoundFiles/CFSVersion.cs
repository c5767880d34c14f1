namespace Melnotro.Sch.DataModel.Serialization
{
    /// <summary>
    /// The compound file's format version, as the serializer names it.
    /// </summary>
    internal enum CFSVersion
    {
        Ver_3,
        Ver_4
    }
}
