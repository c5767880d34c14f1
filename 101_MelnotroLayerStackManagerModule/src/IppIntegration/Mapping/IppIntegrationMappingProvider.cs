/*
 * Builds an AutoMapper mapper from the ViewModelToIPPAdapterProfile and registers it with the base
 * provider during construction.
 */
using Melnotro.Infrastructure.Mapping;
using Melnotro.Infrastructure.Mapping.AutoMapper;
using AutoMapper;

namespace Melnotro.LayerStackManager.Module.IppIntegration.Mapping;

public class IppIntegrationMappingProvider : MapperProvider
{
    public IppIntegrationMappingProvider()
    {
        // The configuration holds this single profile.
        var profile = new MapperConfiguration(config => { config.AddProfile(new ViewModelToIPPAdapterProfile()); });
        RegisterMapper(new AutoMapperWrapper(profile), null);
    }
}
