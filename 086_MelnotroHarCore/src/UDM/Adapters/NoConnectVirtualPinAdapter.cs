/*
 * Presents a no-connect marker as a single pin numbered "1" to code that works with pins.
 * Location, designator and net key all come from the same HarnessNoConnect that the owning
 * NoConnectAdapter wraps. Descriptors combine the marker's designator with the fixed pin id; for
 * example, designator NC1 gives the short descriptor "NC1-1".
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.Layer2Base.Design;

using RT_SchDataModel;
using RT_Workspace;


namespace Melnotro.Har.Core.UDM.Adapters
{
    public sealed class NoConnectVirtualPinAdapter : NetItemAdapter, IDDMPin
    {
        private HarnessNoConnect NoConnect { get; }

        public NoConnectVirtualPinAdapter(System.Guid id, HarnessNoConnect noConnect, NoConnectAdapter ownerObject) : 
            base(id, noConnect.Id, ownerObject)
        {
            NoConnect = noConnect;
        }

        /// <summary>
        /// Uses the same rule as NoConnectAdapter.GetObjectIdForNetIndex (first connected wire id,
        /// otherwise the marker id), so the marker and its pin get the same key; a change to one
        /// needs the same change in the other.
        /// </summary>
        public override Layer2Id GetObjectIdForNetIndex()
        {
            var wiresIds = NoConnect.ConnectedWiresIds;
            if (wiresIds.Count > 0)
            {
                return wiresIds[0];
            }
            return NoConnect.Id;
        }

        public override string DM_LongDescriptorString() => 
            ObjectsDescriptorsUtils.GetPinDescriptor(DM_IsInferredObject(), NoConnect.Designator, DM_Id());
        public override string DM_ShortDescriptorString() =>
            $"{NoConnect.Designator}-{DM_Id()}";
        public override int DM_LocationX() => NoConnect.Location.X;

        public override int DM_LocationY() => NoConnect.Location.Y;

        /// <summary>
        /// Reports the pin object kind, not the no-connect kind, so consumers treat it like any
        /// other pin.
        /// </summary>
        public override TWorkspaceObjectId DM_ObjectKind() => TWorkspaceObjectId.eIdPin;

        public override ISchDataObject GetSourceObject() => null!;

        public override string DM_Id() => "1";

        public override IPart DM_Part() => null!;

        public override int DM_PartID() => throw new System.NotSupportedException();

        public override string DM_PinName() => "1";

        /// <summary>
        /// The search id is the same string as the long descriptor, which includes the inferred
        /// flag, the designator and the pin id.
        /// </summary>
        public override string DM_DefaultSearchID() => DM_LongDescriptorString();

        protected override int Compare(DMObjectAdapter obj) => 0; // decided to not sort them 
        protected override Point GetLocation() => NoConnect.Location;
        protected override string GetDesignator() => NoConnect.Designator;
    }
}
