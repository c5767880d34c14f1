/*
 * Supplies the layer schema XML for standard stackups as embedded resources located through the
 * assembly of BaseLayerSchemaTypes. One class appends the base and then the standard schema
 * extension files to an extension provider. The other exposes the base and standard schema files
 * as a fixed pair of named source definitions.
 */
using Melnotro.ExtensibleLibraries;
using Melnotro.Infrastructure.IO;
using Melnotro.LayerStackManager.LayerSchema;
using System.Collections.Generic;

namespace Melnotro.LayerStackManager.StandardStackup.Services
{
    internal class StandardLayerSchemaExtensionProvider : LayerSchemaExtensionProvider
    {
        public StandardLayerSchemaExtensionProvider()
        {
            // The base extension is appended before the standard one, so the standard file's
            // content is added after it.
            AppendFromXml(ResourceUriHelper.GetResourceStream(ResourceUriHelper.CreateAltPackResourceUri(
                typeof(BaseLayerSchemaTypes),
                "Melnotro.LayerStackManager.LayerSchema.Base.BaseLayerSchemaExtension.xml")));

            AppendFromXml(ResourceUriHelper.GetResourceStream(ResourceUriHelper.CreateAltPackResourceUri(
                typeof(BaseLayerSchemaTypes),
                "Melnotro.LayerStackManager.LayerSchema.Standard.StandardLayerSchemaExtension.xml")));
        }
    }

    internal class StandardLayerSchemaProvider : ILayerSchemaProvider
    {
        /// <summary>
        /// Every call returns the same two-element array instance, built once per provider object.
        /// </summary>
        public IEnumerable<ISourceDefinition> GetLayerSchemaSources() => sources;

        private readonly ISourceDefinition[] sources =
        {
            new SourceDefinition("BaseLayerSchema", ResourceUriHelper.CreateAltPackResourceUri(
                typeof(BaseLayerSchemaTypes),
                "Melnotro.LayerStackManager.LayerSchema.Base.BaseLayerSchema.xml"), true),
            new SourceDefinition("StandardLayerSchema", ResourceUriHelper.CreateAltPackResourceUri(
                typeof(BaseLayerSchemaTypes),
                "Melnotro.LayerStackManager.LayerSchema.Standard.StandardLayerSchema.xml"), true)
        };
    }
}
