namespace Melnotro.Infrastructure.Mapping
{
    /// <summary>
    /// Copies objects of one type onto objects of another by the maps it was configured with.
    /// </summary>
    public interface IMapper
    {
        /// <summary>A new TDestination made from the source.</summary>
        TDestination Map<TDestination>(object source);

        /// <summary>A new TDestination made from the source, mapped as TSource.</summary>
        TDestination Map<TSource, TDestination>(TSource source);

        /// <summary>Copies the source onto the existing destination and returns it.</summary>
        TDestination Map<TSource, TDestination>(TSource source, TDestination destination);
    }
}
