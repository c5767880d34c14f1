/*
 * Supplies the three layer schema sources (base, standard and printed electronics) as embedded XML
 * resources, resolved against the assembly that defines BaseLayerSchemaTypes.
 */
using System.Collections.Generic;
using Melnotro.ExtensibleLibraries;
using Melnotro.Infrastructure.IO;
using Melnotro.LayerStackManager.LayerSchema;

namespace Melnotro.LayerStackManager.Implementation
{
    internal class DefaultLayerSchemaProvider : ILayerSchemaProvider
    {
        /// <summary>
        /// Built once per provider instance; each source pairs a name with the pack resource URI of
        /// its XML file.
        /// </summary>
        private readonly ISourceDefinition[] sources = new ISourceDefinition[]
        {
            new SourceDefinition("BaseLayerSchema",
                ResourceUriHelper.CreateAltPackResourceUri(typeof(BaseLayerSchemaTypes), "Melnotro.LayerStackManager.LayerSchema.Base.BaseLayerSchema.xml"),
                true),
            new SourceDefinition("StandardLayerSchema",
                ResourceUriHelper.CreateAltPackResourceUri(typeof(BaseLayerSchemaTypes), "Melnotro.LayerStackManager.LayerSchema.Standard.StandardLayerSchema.xml"),
                true),
            new SourceDefinition("PELayerSchema",
                ResourceUriHelper.CreateAltPackResourceUri(typeof(BaseLayerSchemaTypes), "Melnotro.LayerStackManager.LayerSchema.PrintedElectronics.PELayerSchema.xml"),
                true),
        };

        /// <summary>
        /// Returns the same array on every call, in base, standard, printed electronics order;
        /// callers do not receive a copy.
        /// </summary>
        public IEnumerable<ISourceDefinition> GetLayerSchemaSources()
        {
            return sources;
        }
    }
}
