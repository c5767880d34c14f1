/*
 * Layer stack information for PE stacks. It reports the stack as a printed type and limits the
 * layer types that can be added, using one list for flex stacks and another for rigid stacks.
 * After the base collection runs, it redefines the electric layers as the PE conductive layers and
 * the isolation layers as the PE non-conductive layers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ExtensibleLibraries;
using Melnotro.LayerStackManager.Implementation.DocumentServices;
using Melnotro.LayerStackManager.LayerSchema;

namespace Melnotro.LayerStackManager.PEStackup.Services
{
    using static PELayerSchemaTypes;
    internal class PELayerStackInfo : LayerStackInfo
    {
        /// <summary>
        /// The rigid list ends with solder mask and overlay; the flex list below swaps solder mask
        /// for bikini coverlay.
        /// </summary>
        private static Guid[] availableRigidStackLayerTypes = new[]
        {
            PEConductiveLayerTypeId, PENonConductiveLayerTypeId, PEPrepregLayerTypeId, PECoreLayerTypeId, PEIsolationLayerTypeId,
            BaseLayerSchemaTypes.SolderMaskLayerTypeId, BaseLayerSchemaTypes.OverlayLayerTypeId
        };

        private static Guid[] availableFlexStackLayerTypes = new[]
        {
            PEConductiveLayerTypeId, PENonConductiveLayerTypeId, PEPrepregLayerTypeId, PECoreLayerTypeId, PEIsolationLayerTypeId,
            BaseLayerSchemaTypes.BikiniCoverlayLayerTypeId, BaseLayerSchemaTypes.OverlayLayerTypeId
        };

        public override bool IsPrintedType => true;

        public PELayerStackInfo(ITypeMetadataProvider layerSchema, IStackup stackup, Guid? stackId) : base(layerSchema, stackup, stackId)
        { }
        

        public override IEnumerable<ITypeMetadata> GetAvailableLayerTypesForStack()
        {
            // Ids that LayerSchema has no metadata for are dropped, so the result can be shorter
            // than the chosen array.
            return (Stack.IsFlex ? availableFlexStackLayerTypes : availableRigidStackLayerTypes)
                .Select(tid => LayerSchema.GetTypeMetadata(tid))
                .Where(t => t != null).ToList();
        }

        public override void CollectInfo()
        {
            // The base call runs first so Layers is filled before it is filtered; the two lists
            // then replace whatever the base set for them.
            base.CollectInfo();

            ElectricLayersInfo = Layers.Where(x => x.IsPEConductiveLayer()).ToList();
            IsolationLayersInfo = Layers.Where(x => x.IsPENonConductiveLayer()).ToList();
        }
    }
}
