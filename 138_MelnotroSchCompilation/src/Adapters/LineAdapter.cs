using System;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using RT_SchDataModel;
using RT_Workspace;
using Rt_Schematic;

namespace Melnotro.Sch.Compilation.Adapters
{
    /// <summary>
    /// Compiled wire segment; its two end points are normalized so that points[0] is the lower
    /// point under Point.CompareTo.
    /// </summary>
    public class LineAdapter : BaseAdapter, ILine
    {
        private readonly Point[] points;
        private readonly bool isInferredObject;
        private readonly bool isInferredFromHarness;
        private readonly Func<Layer2Id, HierarchyPath, DocumentAdapter> ownerDocumentProvider;

        public Core.Design.Connection Connection { get; }
        public HierarchyPath HierarchyPath { get; }

        public TObjectId ObjectId => Connection.SchData.GetObjectID();

        public bool IsRepeatable { get; }

        public LineAdapter(Layer3Id id, Core.Design.Connection connection, HierarchyPath hierarchyPath,
            Point point1, Point point2, bool isInferredObject, bool isInferredFromHarness, bool isRepeatable,
            Func<Layer2Id, HierarchyPath, DocumentAdapter> ownerDocumentProvider) : base(id)
        {
            Connection = connection;
            HierarchyPath = hierarchyPath;
            IsRepeatable = isRepeatable;
            points = new Point[2];

            // making sure lx,ly < hx,hy
            if (point1.CompareTo(point2) < 0)
            {
                points[0] = point1;
                points[1] = point2; 
            }
            else
            {
                points[0] = point2;
                points[1] = point1; 
            }

            this.isInferredObject = isInferredObject;
            this.isInferredFromHarness = isInferredFromHarness;
            this.ownerDocumentProvider = ownerDocumentProvider;
        }

        internal override IDMObjectType ObjectType()
        {
            return IDMObjectType.eLine; 
        }

        public static int Compare(LineAdapter line1, LineAdapter line2)
        {
            // this sorting order is defined by the master system, it is required for test fixing. The order: lx, ly, hx, hy
            // see LineAdapter initialization for details. 
            int res = line1.points[0].CompareTo(line2.points[0]);
            if (res != 0)
            {
                return res;
            }

            res = line1.points[1].CompareTo(line2.points[1]);
            if (res != 0)
            {
                return res;
            }

            return CompareOwnerDocuments(line1, line2);
        }

        public override bool DM_IsInferredObject()
        {
            return isInferredObject;
        }

        public override int DM_LocationX()
        {
            // A line has no single location, so it reports the fixed value -9999 for both
            // coordinates.
            return -9999;
        }

        public override int DM_LocationY()
        {
            return -9999;
        }
        
        public override string DM_LongDescriptorString()
        {
            var system = Connection.GetSchematicDisplaySystem();
            return $"({UnitConverter.CoordUnitToString(DM_LX(), system)},{UnitConverter.CoordUnitToString(DM_LY(), system)}) To ({UnitConverter.CoordUnitToString(DM_HX(), system)},{UnitConverter.CoordUnitToString(DM_HY(), system)})";
        }
        
        public override IDocument DM_OwnerDocument()
        {
            return ownerDocumentProvider(Connection.GetSchematicId(), HierarchyPath);
        }

        public override TWorkspaceObjectId DM_ObjectKind()
        {
            return TWorkspaceObjectId.eIdLine;
        }

        /// <summary>
        /// This method returns Connection as a Source (Compiled) object.
        /// This object change will be affective in cores, but the change will not affect the output.
        /// Use with caution.
        /// 
        /// Rationale: this is a legacy from SchTest code - therefore need to keep in this state for bug-to-bug compatibility of outputs.
        /// </summary>
        public override ISchDataObject GetSourceObject()
        {
            return Connection.SchData;
        }

        /// <summary>
        /// Returns a (Core)Connection object which is a core object, analog of object from getObject.
        /// The changes made to the object will directly affect the cores of the data model.
        /// Use with caution.
        /// </summary>
        /// <returns>CoreConnection object </returns>
        public override ICoreObject GetCoreObject()
        {
            return Connection;
        }

        public int DM_LX()
        {
            return points[0].X;
        }

        public int DM_LY()
        {
            return points[0].Y;
        }

        public int DM_HX()
        {
            return points[1].X;
        }

        public int DM_HY()
        {
            return points[1].Y;
        }

        public bool DM_IsInferredFromHarness()
        {
            return isInferredFromHarness;
        }

        /// <summary>
        /// True only for a non-empty interface name.
        /// </summary>
        public bool HasAssignedInterface => !string.IsNullOrEmpty(Connection.EsdInterfaceName);
    }
}
