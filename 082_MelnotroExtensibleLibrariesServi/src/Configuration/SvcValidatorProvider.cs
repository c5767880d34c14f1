/*
 * Builds a validator provider: the constructor hands the given container to the base class, then
 * uses one Configure callback to register a validator for the data context and one for each of
 * five item types.
 */
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Validation;
using Melnotro.ExtensibleLibraries.Service.Validation;

namespace Melnotro.ExtensibleLibraries.Service.Configuration
{
    /// <summary>
    /// The service validator provider class.
    /// </summary>
    internal class SvcValidatorProvider : ValidatorProvider
    {
        /// <summary>
        /// Defines the instance specific configuration for this provider. 
        /// </summary>
        public SvcValidatorProvider(IDIContainer dicontaner) : base(dicontaner)
        {
            Configure(config =>
            {
                config.RegisterType<IValidator<DataContext>, DataContextValidator>();
                // Unlike the data context registration above, each registration from here on pairs
                // the validated item with DataContext as a second type argument.
                config.RegisterType<IValidator<TypeMetadata, DataContext>, TypeMetadataValidator>();
                config.RegisterType<IValidator<TypeExtensionMetadata, DataContext>, TypeExtensionMetadataValidator>();
                config.RegisterType<IValidator<Entity, DataContext>, EntityValidator>();
                config.RegisterType<IValidator<EntityExtension, DataContext>, EntityExtensionValidator>();
                config.RegisterType<IValidator<PropertyMetadata, DataContext>, PropertyMetadataValidator>();
            });
        }
    }
}
