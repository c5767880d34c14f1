/*
 * Holds the net-item values that NetItemSCHEntity reads and writes, and copies all of them from
 * another instance through AssignFrom.
 */
using Basic;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class NetItemSCHEntitySharedData : SCHEntitySharedData
    {
        public string PartPinSwapId { get; set; }

        public string PairSwapId { get; set; }

        public string PortName { get; set; }

        public string NetLabelText { get; set; }

        public string PowerText { get; set; }

        public string CrossSheetText { get; set; }

        public int OwnerPartId { get; set; }

        public TCoordRect BoundingRectangle_Full { get; set; }

        public NetItemSCHEntitySharedData()
        {
        }

        public override void AssignFrom(SharedData source)
        {
            // The cast comes before base.AssignFrom, so a source of any other type throws
            // InvalidCastException before any base or own field is overwritten.
            NetItemSCHEntitySharedData sourceMessage = (NetItemSCHEntitySharedData) source;
            base.AssignFrom(source);
            // All eight fields are copied here, so a field added to this class survives AssignFrom
            // only if it is added to this list too.
            PartPinSwapId = sourceMessage.PartPinSwapId;
            PairSwapId = sourceMessage.PairSwapId;
            PortName = sourceMessage.PortName;
            NetLabelText = sourceMessage.NetLabelText;
            PowerText = sourceMessage.PowerText;
            CrossSheetText = sourceMessage.CrossSheetText;
            OwnerPartId = sourceMessage.OwnerPartId;
            BoundingRectangle_Full = sourceMessage.BoundingRectangle_Full;
        }
    }
}
