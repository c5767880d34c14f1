/*
 * Builds two AutoMapper-backed mappers when constructed and registers each with the base provider
 * under its own configuration key, one for DTO-to-model and one for model-to-DTO mapping. Each
 * wraps a separate MapperConfiguration holding a single profile, so the two directions share no
 * type maps.
 */
using Melnotro.Infrastructure.Mapping;
using Melnotro.Infrastructure.Mapping.AutoMapper;

namespace Melnotro.LayerStackManager.Implementation.TypeExtensionService.Configuration
{
    internal class MapperProvider : Melnotro.Infrastructure.Mapping.MapperProvider
    {
        public MapperProvider()
        {
            // Mapper for dto->model mapping
            RegisterMapper(new AutoMapperWrapper(new AutoMapper.MapperConfiguration(config =>
                                                                                    {
                                                                                        // The profile's after-map steps map child properties
                                                                                        // through context.Mapper, which resolves to this
                                                                                        // same configuration.
                                                                                        config.AddProfile(new DtoToModelMappingProfile());
                                                                                    })),
                           Config.DtoToModelMapping);

            // Mapper for model->dto mapping
            RegisterMapper(new AutoMapperWrapper(new AutoMapper.MapperConfiguration(config =>
                                                                                    {
                                                                                        config.AddProfile(new ModelToDtoMappingProfile());
                                                                                    })),
                           Config.ModelToDtoMapping);
        }
    }
}
