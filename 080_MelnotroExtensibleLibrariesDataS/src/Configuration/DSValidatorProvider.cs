/*
 * Registers a validator for each data-source type in the provider's own configuration, which is
 * built on the given DI container.
 */
using Melnotro.ExtensibleLibraries.DataSource.Implementation;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Validation;

namespace Melnotro.ExtensibleLibraries.DataSource.Configuration;

internal class DSValidatorProvider : ValidatorProvider
{
    public DSValidatorProvider(IDIContainer dicontaner) : base(dicontaner)
    {
        Configure(config =>
        {
            // DataContext is validated on its own; every other registration below pairs its type
            // with DataContext as a second type argument, including the IEntityDefinition
            // interface.
            config.RegisterType<IValidator<DataContext>, DataContextValidator>();
            config.RegisterType<IValidator<TypeMetadata, DataContext>, TypeMetadataValidator>();
            config.RegisterType<IValidator<TypeExtensionMetadata, DataContext>, TypeExtensionMetadataValidator>();
            config.RegisterType<IValidator<Entity, DataContext>, EntityValidator>();
            config.RegisterType<IValidator<EntityExtension, DataContext>, EntityExtensionValidator>();
            config.RegisterType<IValidator<PropertyMetadata, DataContext>, PropertyMetadataValidator>();
            config.RegisterType<IValidator<IEntityDefinition, DataContext>, EntityDefinitionValidator>();
        });
    }

}
