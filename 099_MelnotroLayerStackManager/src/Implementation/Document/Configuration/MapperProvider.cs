/*
 * Registers two separately configured AutoMapper mappers with the base provider, each built from
 * one profile and keyed by a Config value.
 */
using AutoMapper;

using Melnotro.Infrastructure.Mapping.AutoMapper;

namespace Melnotro.LayerStackManager.Implementation.Document.Configuration
{
    internal class MapperProvider : Melnotro.Infrastructure.Mapping.MapperProvider
    {
        public MapperProvider()
        {
            // Each mapper gets its own MapperConfiguration, so one profile's maps are not visible
            // to the other mapper.
            RegisterMapper(
                new AutoMapperWrapper(new MapperConfiguration(config => { config.AddProfile(new MaterialSchemaMappingProfile()); })),
                Config.MaterialSchemaMapping);

            RegisterMapper(
                new AutoMapperWrapper(new MapperConfiguration(config => { config.AddProfile(new DocumentDataMappingProfile()); })),
                Config.DocumentDataMapping);
        }
    }
}
