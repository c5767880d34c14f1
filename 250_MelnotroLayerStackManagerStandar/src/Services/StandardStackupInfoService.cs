/*
 * Supplies standard-stackup defaults to the shared stackup info service. It creates
 * StandardLayerStackInfo objects and names prepreg and core as the default isolation layer types.
 * It offers every via span type, and back-drill as the only drill span type.
 */
using Melnotro.LayerStackManager.Implementation.DocumentServices;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.LayerStackManager.StandardStackup.Services
{
    internal class StandardStackupInfoService : DefaultStackupInfoService
    {
        public StandardStackupInfoService(IStackupDocumentInternal document) : base(document)
        {
        }

        public override ILayerStackInfo CreateLayerStackInfo(IStackup stackup, Guid stackId)
        {
            // Every stack info is built over the document's layer schema, so the type filtering in
            // StandardLayerStackInfo resolves ids against it.
            return new StandardLayerStackInfo(Document.LayerSchema, stackup, stackId);
        }

        public override Guid GetDefaultIsolationLayerTypeId()
        {
            return StandardLayerSchemaTypes.PrepregLayerTypeId;
        }

        public override Guid GetDefaultIsolationCoreLayerTypeId()
        {
            return StandardLayerSchemaTypes.CoreLayerTypeId;
        }

        /// <summary>
        /// Neither span method reads stackId: every stack gets all ViaSpanType enum values, and a
        /// one-element BackDrill array is built on each drill span call.
        /// </summary>
        public override IEnumerable<ViaSpanType> GetAvailableViaSpanTypesForStack(Guid stackId)
        {
            return ((ViaSpanType[]) Enum.GetValues(typeof(ViaSpanType))).AsEnumerable();
        }

        public override IEnumerable<DrillSpanType> GetAvailableDrillSpanTypesForStack(Guid stackId)
        {
            return new[] { DrillSpanType.BackDrill };
        }
    }
}
