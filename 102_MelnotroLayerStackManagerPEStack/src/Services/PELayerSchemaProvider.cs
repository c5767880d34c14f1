/*
 * Supplies the layer schema sources for PE stackups. It returns two fixed definitions,
 * "BaseLayerSchema" and "PELayerSchema", each pointing to an embedded XML resource located
 * relative to BaseLayerSchemaTypes.
 */
using System.Collections.Generic;
using Melnotro.ExtensibleLibraries;
using Melnotro.Infrastructure.IO;
using Melnotro.LayerStackManager.LayerSchema;

namespace Melnotro.LayerStackManager.PEStackup.Services
{
    internal class PELayerSchemaProvider : ILayerSchemaProvider
    {
        /// <summary>
        /// Built once per provider instance; the base schema is listed before the PE schema.
        /// </summary>
        private readonly ISourceDefinition[] sources =
        {
            new SourceDefinition("BaseLayerSchema",
                ResourceUriHelper.CreateAltPackResourceUri(typeof(BaseLayerSchemaTypes), 
                    "Melnotro.LayerStackManager.LayerSchema.Base.BaseLayerSchema.xml"), true),

            new SourceDefinition("PELayerSchema",
                ResourceUriHelper.CreateAltPackResourceUri(typeof(BaseLayerSchemaTypes),
                    "Melnotro.LayerStackManager.LayerSchema.PrintedElectronics.PELayerSchema.xml"), true),
        };

        public IEnumerable<ISourceDefinition> GetLayerSchemaSources()
        {
            // Returns the array itself, so every call yields the same two definitions in the same
            // order.
            return sources;
        }
    }
}
