namespace Melnotro.Sch.DataModel.Serialization
{
    /// <summary>
    /// How a compound file is opened or created, as the serializer names it (OpenMcdf 3 always
    /// writes freed sectors as zeros).
    /// </summary>
    internal enum CFSConfiguration
    {
        Default,
        EraseFreeSectors
    }
}
