/*
 * Adapts a harness logical signal as a signal net, passing its pin adapters and owner document to
 * the base. The net name, location and source object all come from the signal. When the signal
 * carries a non-empty system-design origin id, that id becomes a single special parameter in place
 * of the base parameters.
 */
using System;
using System.Collections.Generic;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Layer2Base.Design;
using RT_Workspace;

namespace Melnotro.Har.Core.UDM.Adapters
{
    public class NetSignalAdapter : SignalAdapterBase
    {
        public override string OverrideNetName { get; set; }

        private HarnessLogicalSignal LogicalSignal { get; }

        public NetSignalAdapter(
            Guid id, 
            HarnessLogicalSignal logicalSignal,
            IReadOnlyList<NetItemAdapter> pinAdapters,
            IDocument ownerDocument) : base(id, logicalSignal.Id, pinAdapters, ownerDocument)
        {
            LogicalSignal = logicalSignal;

        }

        protected override IReadOnlyList<ParameterAdapterBase> CollectParameterAdapters()
        {
            string uniqueId = LogicalSignal.SystemDesignOriginUniqueId;
            // The id string must be non-null, because Length is read without a check. Each call
            // that takes this branch creates a fresh Guid for the parameter.
            if (uniqueId.Length != 0)
            {
                return [new SpecialParameterAdapter(
                    Guid.NewGuid(),
                    this,
                    "SystemDesignUniqueId",
                    uniqueId)];
            }
            return base.CollectParameterAdapters();
        }

        public override RT_SchDataModel.ISchDataObject GetSourceObject()
        {
            return LogicalSignal.DataObject;
        }

        public override string DM_FullNetName()
        {
            return LogicalSignal.Name;
        }

        protected override Sch.Base.Geometry.Point GetLocation()
        {
            return LogicalSignal.Location;
        }
    }
}
