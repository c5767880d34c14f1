using System.Collections.Generic;

namespace Melnotro.Infrastructure.Mapping
{
    /// <summary>
    /// Base of the mapper providers: subclasses register their mappers by name in the constructor.
    /// A null name stands for the provider's only (default) mapper.
    /// </summary>
    public class MapperProvider : IMapperProvider
    {
        private readonly Dictionary<string, IMapper> mappers = new Dictionary<string, IMapper>();
        private IMapper defaultMapper;

        protected void RegisterMapper(IMapper mapper, string name)
        {
            if (name == null)
                defaultMapper = mapper;
            else
                mappers[name] = mapper;
        }

        public IMapper GetMapper(string name)
        {
            var mapper = name == null ? defaultMapper : mappers.TryGetValue(name, out var named) ? named : null;
            return mapper ?? throw new KeyNotFoundException($"No mapper is registered under '{name ?? "(default)"}'.");
        }
    }
}
