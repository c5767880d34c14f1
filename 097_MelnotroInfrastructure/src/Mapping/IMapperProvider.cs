namespace Melnotro.Infrastructure.Mapping
{
    /// <summary>
    /// The mappers of a component, each under a name (the direction it maps in).
    /// </summary>
    public interface IMapperProvider
    {
        /// <summary>
        /// Throws KeyNotFoundException when no mapper is registered under the name.
        /// </summary>
        IMapper GetMapper(string name);
    }
}
