namespace Melnotro.LayerStackManager.StandardStackup.Component;

/// <summary>
/// Use this type to allow use Name instead of Type when register Type in IContainerConfiguration
/// </summary>
internal class NamedImplementations
{
    /// <summary>
    /// Identifier for the Standard implementation of ILayerSchemaProvider.
    /// </summary>
    public const string StandardLayerSchemaProvider = "StandardLayerSchemaProvider";

    /// <summary>
    /// Identifier for the Standard implementation of ILayerSchemaExtensionProvider.
    /// </summary>
    public const string StandardLayerSchemaExtensionProvider = "StandardLayerSchemaExtensionProvider";
}
