/*
 * Decides which layer types may be used in a standard stack and on a given layer. New layers draw
 * on one of two fixed type-id lists, picked by whether the stack is flex. Type ids are mapped to
 * metadata through the layer schema. The top and bottom electric master layers are further limited
 * to electric-signal types.
 */
using Melnotro.ExtensibleLibraries;
using Melnotro.LayerStackManager.LayerSchema;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.LayerStackManager.StandardStackup.Services
{
    internal class StandardLayerStackInfo : Implementation.DocumentServices.LayerStackInfo
    {
        /// <summary>
        /// Type ids offered for rigid stacks; the flex list below holds the same entries plus
        /// BaseLayerSchemaTypes.BikiniCoverlayLayerTypeId.
        /// </summary>
        private static Guid[] availableRigidStackLayerTypes =
        {
            StandardLayerSchemaTypes.SignalLayerTypeId,
            StandardLayerSchemaTypes.PlaneLayerTypeId,
            StandardLayerSchemaTypes.IsolationLayerTypeId,
            StandardLayerSchemaTypes.CoreLayerTypeId,
            StandardLayerSchemaTypes.PrepregLayerTypeId,
            StandardLayerSchemaTypes.SurfaceFinishLayerTypeId,
            BaseLayerSchemaTypes.SolderMaskLayerTypeId,
            BaseLayerSchemaTypes.OverlayLayerTypeId,
            StandardLayerSchemaTypes.AdhesiveLayerTypeId,
            StandardLayerSchemaTypes.StiffenerLayerTypeId
        };

        private static Guid[] availableFlexStackLayerTypes =
        {
            StandardLayerSchemaTypes.SignalLayerTypeId,
            StandardLayerSchemaTypes.PlaneLayerTypeId,
            StandardLayerSchemaTypes.IsolationLayerTypeId,
            StandardLayerSchemaTypes.CoreLayerTypeId,
            StandardLayerSchemaTypes.PrepregLayerTypeId,
            StandardLayerSchemaTypes.SurfaceFinishLayerTypeId,
            BaseLayerSchemaTypes.SolderMaskLayerTypeId,
            BaseLayerSchemaTypes.BikiniCoverlayLayerTypeId,
            BaseLayerSchemaTypes.OverlayLayerTypeId,
            StandardLayerSchemaTypes.AdhesiveLayerTypeId,
            StandardLayerSchemaTypes.StiffenerLayerTypeId
        };

        public StandardLayerStackInfo(ITypeMetadataProvider layerSchema, IStackup stackup, Guid? stackId = null)
            : base(layerSchema, stackup, stackId)
        {
        }

        /// <summary>
        /// Each id is looked up in LayerSchema, and ids with no metadata there are silently
        /// dropped. For example, if the schema lacked the stiffener type, a rigid stack would offer
        /// nine types instead of ten. A fresh list is built on every call.
        /// </summary>
        public override IEnumerable<ITypeMetadata> GetAvailableLayerTypesForStack()
        {
            return (Stack.IsFlex ? availableFlexStackLayerTypes : availableRigidStackLayerTypes)
                .Select(tid => LayerSchema.GetTypeMetadata(tid))
                .Where(t => t != null)
                .ToList();
        }

        public override IEnumerable<ITypeMetadata> GetCompatibleLayerTypesForLayer(Guid layerId)
        {
            // The null-conditional access makes the comparison false when a master layer is
            // absent, so only an existing master layer whose Id equals layerId takes the filtered
            // path.
            if (TopElectricMasterLayer?.Id == layerId || BotElectricMasterLayer?.Id == layerId)
            {
                // For a master layer, the base result is narrowed to types satisfying
                // IsElectricSignals; every other layer receives the base result unchanged.
                return base.GetCompatibleLayerTypesForLayer(layerId).Where(t => t.IsElectricSignals());
            }

            return base.GetCompatibleLayerTypesForLayer(layerId);
        }
    }
}
