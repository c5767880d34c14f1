/*
 * Builds the layer schema extensions for PE stackups in the constructor. It appends two embedded
 * XML resources located relative to the BaseLayerSchemaTypes type: the base extension first, then
 * the PE extension.
 */
using Melnotro.Infrastructure.IO;
using Melnotro.LayerStackManager.LayerSchema;

namespace Melnotro.LayerStackManager.PEStackup.Services
{
    /// <summary>
    /// Layer schema extension provider for printed electronics layer types
    /// </summary>
    internal class PELayerSchemaExtensionProvider : LayerSchemaExtensionProvider
    {
        public PELayerSchemaExtensionProvider()
        {
            AppendFromXml(ResourceUriHelper.GetResourceStream(
                ResourceUriHelper.CreateAltPackResourceUri(typeof(BaseLayerSchemaTypes),
                    "Melnotro.LayerStackManager.LayerSchema.Base.BaseLayerSchemaExtension.xml")));
            // Appended after the base extension, so it is added on top of what the base file
            // supplied.
            AppendFromXml(ResourceUriHelper.GetResourceStream(
                ResourceUriHelper.CreateAltPackResourceUri(typeof(BaseLayerSchemaTypes),
                    "Melnotro.LayerStackManager.LayerSchema.PrintedElectronics.PELayerSchemaExtension.xml")));
        }
    }
}
