/*
 * Declares the layer schema extension contracts: per layer type extensions listing groups, the
 * property that refers to a material and maps from material property names to layer property
 * names; per property extensions flagging exclusion from stack symmetry; and providers returning
 * all extensions or one by layer type id or property id. It also holds placement and copper
 * orientation enums and the link names for the two extension kinds.
 */
namespace Melnotro.LayerStackManager.LayerSchema
{
    using Melnotro.Infrastructure.Collections;
    using Melnotro.ExtensibleLibraries;
    using System.Collections.Generic;

    public static class LayerTypeLinkedObjects
    {
        public const string LayerTypeSchemaExtension = "LayerTypeSchemaExtension";
        public const string LayerPropertySchemaExtension = "LayerPropertySchemaExtension";
    }

    public enum ComponentPlacement
    {
        [System.ComponentModel.Description("Not allowed")]
        None = 0,
        [System.ComponentModel.Description("Top")]
        BodyUp = 1,
        [System.ComponentModel.Description("Bottom")]
        BodyDown = 2,
        /// <summary>
        /// Both is 3, numerically BodyUp or'ed with BodyDown, and has no Description.
        /// </summary>
        Both = 3
    }

    public enum CopperOrientation
    {
        [System.ComponentModel.Description("Above")]
        Above = 0,

        [System.ComponentModel.Description("Below")]
        Below = 1
    }

    public interface ITypeExtensionMetadata
    {
        System.Guid Id { get; }

        System.Guid ExtendedTypeId { get; }

        IReadOnlyHashedCollection<PropertyId, IPropertyDefinition> Properties { get; }
    }

    public interface ILayerPropertySchemaExtension
    {
        PropertyId PropertyId { get; }

        bool ExcludeFromStackSymmetry { get; }
    }

    public interface ILayerTypeSchemaExtension
    {
        System.Guid LayerTypeId { get; }

        IEnumerable<string> Groups { get; }

        string MaterialRefPropertyName { get; }

        /// <summary>
        /// Keyed by string; each map pairs a material property name with a layer property name and
        /// carries a DoNotMap flag.
        /// </summary>
        IReadOnlyHashedCollection<string, IMaterialPropertyMap> MaterialPropertyMaps { get; }
    }

    public interface IMaterialPropertyMap
    {
        string MaterialPropertyName { get; }
        string LayerPropertyName { get; }
        bool DoNotMap { get; }
    }

    public interface ILayerSchemaExtensionProvider
    {
        IEnumerable<ILayerTypeSchemaExtension> GetAllLayerTypeExtensions();

        ILayerTypeSchemaExtension GetLayerTypeExtension(System.Guid layerTypeId);

        IEnumerable<ILayerPropertySchemaExtension> GetAllLayerTypePropertyExtensions();

        ILayerPropertySchemaExtension GetLayerPropertyExtension(PropertyId propertyId);
    }

    public interface ILayerSchemaProvider
    {
        IEnumerable<ISourceDefinition> GetLayerSchemaSources();
    }
}
