using AutoMapper;

namespace Melnotro.Designer.SystemDesign.Infrastructure.Mapping
{
    /// <summary>
    /// Hands out a mapper configured for one destination.
    /// </summary>
    public interface IMapperFactory
    {
        IMapper GetMapper(MapperDestination type);
    }
}
