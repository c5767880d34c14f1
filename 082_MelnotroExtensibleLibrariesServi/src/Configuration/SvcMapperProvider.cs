using Melnotro.ExtensibleLibraries.Service.Security;
using Melnotro.Infrastructure.Mapping;
using Melnotro.Infrastructure.Mapping.AutoMapper;
using AutoMapper;

namespace Melnotro.ExtensibleLibraries.Service.Configuration
{
    /// <summary>
    /// The service mapper provider class.
    /// </summary>
    internal class SvcMapperProvider : MapperProvider
    {
        /// <summary>
        /// Defines the instance specific configuration for this mapper provider.
        /// </summary>
        public SvcMapperProvider(IAuthorizationManager authorizationManager)
        {
            // Configure an AutoMapper DTO <-> DC mapping profile.
            var dtoSvdcMapper = new AutoMapperWrapper(new MapperConfiguration(config => config.AddProfile(new DtoToDCMappingProfile())));
            // Each direction gets its own mapper configuration and is registered under a distinct
            // key, so callers must ask for the key matching the direction they need.
            RegisterMapper(dtoSvdcMapper, Config.DtoToDCMapping);

            // Configure an AutoMapper DC -> DTO mapping profile.
            var dcToDtoMapper = new AutoMapperWrapper(new MapperConfiguration(config => config.AddProfile(new DCToDtoMappingProfile(authorizationManager))));
            // Only this direction takes the authorization manager, so read-only checks can inform
            // the transfer objects built from stored records.
            RegisterMapper(dcToDtoMapper, Config.DCToDtoMapping);

            // Configure an AutoMapper DC -> DC mapping profile.
            var dcToDCMapper = new AutoMapperWrapper(new MapperConfiguration(config => config.AddProfile(new DCToDCMappingProfile())));
            // The record-to-record mapping is registered separately so that copying records never
            // goes through the transfer-object profiles.
            RegisterMapper(dcToDCMapper, Config.DCToDCMapping);
        }
    }
}
