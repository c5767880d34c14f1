/*
 * Builds one AutoMapper configuration per profile and registers each one under its name from
 * Config, wrapped for the infrastructure mapper interface, so callers pick a mapping direction by
 * name.
 */
using Melnotro.Infrastructure.Mapping;
using Melnotro.Infrastructure.Mapping.AutoMapper;

namespace Melnotro.ExtensibleLibraries.DataSource.Configuration;

internal class DSMapperProvider : MapperProvider
{
    public DSMapperProvider() : base()
    {
        // Each profile gets its own MapperConfiguration, so a configuration holds only its own
        // profile's maps, and the same type pair can be mapped differently under each name.
        RegisterMapper(new AutoMapperWrapper(new AutoMapper.MapperConfiguration(config =>
        {
            config.AddProfile<DtoToDCMappingProfile>();
        })), Config.DtoToDCMapping);

        RegisterMapper(new AutoMapperWrapper(new AutoMapper.MapperConfiguration(config =>
        {
            config.AddProfile<DCToDtoMappingProfile>();
        })), Config.DCToDtoMapping);

        RegisterMapper(new AutoMapperWrapper(new AutoMapper.MapperConfiguration(config =>
        {
            config.AddProfile<ApiToDCMappingProfile>();
        })), Config.ApiToDCMapping);

        RegisterMapper(new AutoMapperWrapper(new AutoMapper.MapperConfiguration(config =>
        {
            config.AddProfile<DCToDCMappingProfile>();
        })), Config.DCToDCMapping);
    }
}
