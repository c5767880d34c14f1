namespace Melnotro.Infrastructure.Mapping.AutoMapper
{
    /// <summary>
    /// An <see cref="IMapper"/> that maps with the AutoMapper library, by the configuration given.
    /// </summary>
    public class AutoMapperWrapper : IMapper
    {
        private readonly global::AutoMapper.IMapper mapper;

        public AutoMapperWrapper(global::AutoMapper.MapperConfiguration configuration)
        {
            mapper = configuration.CreateMapper();
        }

        public TDestination Map<TDestination>(object source) => mapper.Map<TDestination>(source);

        public TDestination Map<TSource, TDestination>(TSource source) => mapper.Map<TSource, TDestination>(source);

        public TDestination Map<TSource, TDestination>(TSource source, TDestination destination) =>
            mapper.Map(source, destination);
    }
}
