namespace Melnotro.ExtensibleLibraries
{
    /// <summary>
    /// Read access to a library of typed entities (a material library, a data source): its types
    /// and its entities.
    /// </summary>
    public interface IEntityLibrary : ITypeMetadataProvider, IEntityProvider
    {
    }
}
