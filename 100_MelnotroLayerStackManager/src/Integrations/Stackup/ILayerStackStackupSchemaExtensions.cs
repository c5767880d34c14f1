/*
 * Stackup entity exposing one layer, chosen by the settable LayerId, as an array of property
 * wrappers; each wrapper carries display name, metadata, edit flag, untyped value and its own
 * validation result.
 */
namespace Melnotro.LayerStackManager.Integrations.Stackup
{
    using Melnotro.ExtensibleLibraries;
    using Melnotro.Infrastructure.Validation;

    public interface ILayerStackStackupProperty
    {
        string DisplayName { get; }
        IPropertyMetadata Property { get; }

        bool CanEdit { get; }
        object PropertyValue { get; set; }

        object EntityLibraryProvider { get; }
        object UiService { get; }

        IValidationResult ValidationResult { get; }
    }

    public interface ILayerStackStackupEntity : ILayerStackEntity
    {
        LayerId? LayerId { get; set; }

        ILayerStackStackupProperty[] LayerProperties { get; }
    }
}
