/*
 * Holds the part values used by PartSCHEntity and copies them from another instance of the same
 * type in AssignFrom.
 */
using Basic;


namespace Melnotro.WorkspaceManager.DataModel
{
    internal class PartSCHEntitySharedData : SCHEntitySharedData
    {
        public TCoordRect BoundingRectangle_Full { get; set; }

        public TCoordRect BoundingRectangle_Designator { get; set; }

        public string DesignatorText { get; set; }

        public string SimpleCalculatedString { get; set; }

        public string TargetFileName { get; set; }


        public PartSCHEntitySharedData()
        {
        }

        
        public override void AssignFrom(SharedData source)
        {
            // Because the cast comes first, a source of another type throws InvalidCastException
            // before base.AssignFrom changes anything; the five fields are then copied after the
            // base ones.
            PartSCHEntitySharedData sourceMessage = (PartSCHEntitySharedData) source;
            base.AssignFrom(source);
            BoundingRectangle_Full = sourceMessage.BoundingRectangle_Full;
            BoundingRectangle_Designator = sourceMessage.BoundingRectangle_Designator;
            DesignatorText = sourceMessage.DesignatorText;
            SimpleCalculatedString = sourceMessage.SimpleCalculatedString;
            TargetFileName = sourceMessage.TargetFileName;

        }
    }
    
}
