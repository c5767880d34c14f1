/*
 * Builds the layer schema extensions by appending three embedded XML resources, each located
 * relative to the assembly that defines BaseLayerSchemaTypes.
 */
using Melnotro.Infrastructure.IO;
using Melnotro.LayerStackManager.LayerSchema;

namespace Melnotro.LayerStackManager.Implementation
{
    internal class DefaultLayerSchemaExtensionProvider : LayerSchemaExtensionProvider
    {
        public DefaultLayerSchemaExtensionProvider()
        {
            // The extensions are appended in a fixed order during construction: base first, then
            // standard, then printed electronics.
            AppendFromXml(ResourceUriHelper.GetResourceStream(ResourceUriHelper.CreateAltPackResourceUri(typeof(BaseLayerSchemaTypes), "Melnotro.LayerStackManager.LayerSchema.Base.BaseLayerSchemaExtension.xml")));
            AppendFromXml(ResourceUriHelper.GetResourceStream(ResourceUriHelper.CreateAltPackResourceUri(typeof(BaseLayerSchemaTypes), "Melnotro.LayerStackManager.LayerSchema.Standard.StandardLayerSchemaExtension.xml")));
            AppendFromXml(ResourceUriHelper.GetResourceStream(ResourceUriHelper.CreateAltPackResourceUri(typeof(BaseLayerSchemaTypes), "Melnotro.LayerStackManager.LayerSchema.PrintedElectronics.PELayerSchemaExtension.xml")));
        }
    }
}
