/*
 * Exposes one harness segment as a line running from its first point (low) to its second point
 * (high). The long descriptor prints both endpoints, converted to the owning document's unit
 * system. The reported location, designator and geometric location are fixed rather than taken
 * from the segment. Segments sort by first point, then by second point.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Utils;
using RT_SchDataModel;
using RT_Workspace;
using System;

namespace Melnotro.Har.Core.UDM.Adapters
{
    public class NetLineSegmentAdapter : DMObjectAdapter, ILine
    {
        private HarnessSegment Segment { get; }
        private DocumentAdapter OwnerDocument { get; }

        public NetLineSegmentAdapter(Guid id, HarnessSegment segment, DocumentAdapter ownerDocument) : base(id, segment.Id)
        {
            Segment = segment;
            OwnerDocument = ownerDocument;
        }

        /// <summary>
        /// Both coordinates return the same fixed constant, whatever the segment's geometry.
        /// </summary>
        public override int DM_LocationX()
        {
            return -0x270F;
        }

        public override int DM_LocationY()
        {
            return -0x270F;
        }

        public override string DM_LongDescriptorString()
        {
            // If either the owner document or its Document is null, the descriptor is an empty
            // string.
            var project = OwnerDocument?.Document;
            if (project == null)
            {
                return string.Empty;
            }
            
            var unitSystem = project.UnitSystem;
            // Produces text such as "(x1,y1) To (x2,y2)", with each coordinate converted through
            // UnitConverter for the document's unit system.
            return $"({UnitConverter.CoordUnitToString(DM_LX(), unitSystem)}," +
                   $"{UnitConverter.CoordUnitToString(DM_LY(), unitSystem)}) " +
                   $"To ({UnitConverter.CoordUnitToString(DM_HX(), unitSystem)},{UnitConverter.CoordUnitToString(DM_HY(), unitSystem)})";
        }

        public override IDocument DM_OwnerDocument()
        {
            return OwnerDocument;
        }

        public override TWorkspaceObjectId DM_ObjectKind()
        {
            return TWorkspaceObjectId.eIdLine;
        }

        public int DM_LX()
        {
            return Segment.GetPoint1().X;
        }

        public int DM_LY()
        {
            return Segment.GetPoint1().Y;
        }

        public int DM_HX()
        {
            return Segment.GetPoint2().X;
        }

        public int DM_HY()
        {
            return Segment.GetPoint2().Y;
        }

        public bool DM_IsInferredFromHarness()
        {
            return false;
        }

        public override ISchDataObject GetSourceObject()
        {
            // The source object belongs to the segment's owner object, so every segment of one
            // line reports the same data object.
            return Segment.OwnerObject.DataObject;
        }

        protected override int Compare(DMObjectAdapter obj)
        {
            // Anything that is not a segment adapter sorts after this one. Segments compare by
            // first point with Point.CompareTo, and only on a tie by second point.
            if (obj is not NetLineSegmentAdapter netLineSegmentAdapter)
            {
                return 1;
            }
            
            var diff = Segment.GetPoint1().CompareTo(netLineSegmentAdapter.Segment.GetPoint1());
            if (diff != 0)
            {
                return diff;
            }
            diff = Segment.GetPoint2().CompareTo(netLineSegmentAdapter.Segment.GetPoint2());
            return diff;
        }

        protected override string GetDesignator()
        {
            return string.Empty;
        }

        protected override Point GetLocation()
        {
            return Point.Empty;
        }
    }
}
