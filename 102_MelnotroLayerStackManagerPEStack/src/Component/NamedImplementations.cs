/*
 * Holds the registration names shared by Config and PEStackupTechnologyComponent, keeping
 * registration and resolution in step.
 */
#region Using Directives

#endregion

namespace Melnotro.LayerStackManager.PEStackup.Component
{
    internal class NamedImplementations
    {
        public const string PELayerSchemaProvider = nameof(PELayerSchemaProvider);
        public const string PELayerSchemaExtensionProvider = nameof(PELayerSchemaExtensionProvider);
    }
}
