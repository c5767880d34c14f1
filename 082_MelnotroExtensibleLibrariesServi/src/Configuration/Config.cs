/*
 * Registers service components with a dependency-injection container and exposes three mapping
 * names as strings. Two data-context serializer versions are registered under their own names,
 * while the mapper provider and validator provider are registered as singletons. Each method
 * configures only the container passed to it, and nothing here makes one call depend on another.
 */
using Melnotro.ExtensibleLibraries.Service.IO;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Mapping;
using Melnotro.Infrastructure.Validation;
using CtorOverride=Melnotro.Infrastructure.Composition.CtorParameterOverride;


namespace Melnotro.ExtensibleLibraries.Service.Configuration
{
    static class Config
    {
        public static readonly string DtoToDCMapping = "DtoToDCMapping";
        public static readonly string DCToDtoMapping = "DCToDtoMapping";
        public static readonly string DCToDCMapping = "DCToDCMapping";

    
        public static void ConfigureSerializers(IDIContainer dicontainer)
        {
            dicontainer.Configure(config =>
            {
                // Both serializers implement the same interface, so the registration name is what
                // tells them apart when one is resolved.
                config.RegisterType<IDataContextSerializer, DataContextXmlSerializer_V1_0>("DataContextXmlSerializer_V1_0");
                config.RegisterType<IDataContextSerializer, DataContextXmlSerializer_V1_1>("DataContextXmlSerializer_V1_1");
            });
        }
    
        public static void ConfigureMappers(IDIContainer dicontainer)
        {   
            dicontainer.Configure(config =>
            {
                config.RegisterType<IMapperProvider, SvcMapperProvider>(LifetimePolicy.Singleton);
            });
        }

        public static void ConfigureValidators(IDIContainer dicontainer)
        {   
            dicontainer.Configure(config =>
            {
                config.RegisterType<IValidatorProvider, SvcValidatorProvider>(LifetimePolicy.Singleton);
            });
        }
    }
}
