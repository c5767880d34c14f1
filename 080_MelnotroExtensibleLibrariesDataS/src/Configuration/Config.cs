/*
 * Holds the mapper names that DSMapperProvider registers its four AutoMapper configurations under,
 * and registers this library's mapper and validator providers into a DI container with the
 * Hierarchical lifetime policy.
 */
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Mapping;
using Melnotro.Infrastructure.Validation;

namespace Melnotro.ExtensibleLibraries.DataSource.Configuration;

internal static class Config
{
    /// <summary>
    /// Each string value equals its field name; these strings are the keys passed to
    /// RegisterMapper.
    /// </summary>
    public static readonly string DtoToDCMapping = "DtoToDCMapping";
    public static readonly string DCToDtoMapping = "DCToDtoMapping";
    public static readonly string ApiToDCMapping = "ApiToDCMapping";
    public static readonly string DCToDCMapping = "DCToDCMapping";

    public static void ConfigureMappers(IDIContainer dicontainer)
    {
        dicontainer.Configure(config =>
        {
            config.RegisterType<IMapperProvider, DSMapperProvider>(LifetimePolicy.Hierarchical);
        });
    }

    public static void ConfigureValidators(IDIContainer dicontainer)
    {
        dicontainer.Configure(config =>
        {
            config.RegisterType<IValidatorProvider, DSValidatorProvider>(LifetimePolicy.Hierarchical);
        });
    }
}
