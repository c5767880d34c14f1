namespace Melnotro.LayerStackManager.DefaultComponents.GenericStackupTechnology
{
    // These names are visible outside the component and therefore may be considered "publically visible" API
    // Therefore changing of these names may lead to breaking changes. Be cautious. 
    // If you need to create a new named implementation, add it here.
    // If you need to change existing name/implementation: 
    //   - consider creating a new one;
    //   - mark existing as [Obsolete];
    //   - if you have to change existing, retain backward compatibility.
    internal class NamedImplementations
    {
        /// <summary>
        /// These string values are the container registration keys, and the component's lookups
        /// depend on them.
        /// </summary>
        public const string GenericLayerSchemaProvider = "GenericLayerSchemaProvider";
        public const string GenericLayerSchemaExtensionProvider = "GenericLayerSchemaExtensionProvider";
    }
}
