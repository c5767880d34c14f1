using System.Collections.Generic;
using System.Linq;
using CRLib.SCH;
using SCH;
using TObjectId = Rt_Schematic.TObjectId;

namespace SDKImporter.Zuken.CR5000.SCH
{
    /// <summary>
    /// The step of the schematic importer no file held, written from its caller: a net's figure
    /// drawn as wires.
    /// </summary>
    partial class SchematicsImporter
    {
        /// <summary>
        /// One wire (a bus for a bus net) for each path of the net's figure, through the path's
        /// points; a path of fewer than two points draws nothing.
        /// </summary>
        private void CreateWires(SCHFigure figure, List<ISch_Wire> wires, bool isBus)
        {
            if (figure == null)
                return;

            foreach (var path in figure.Geometries.OfType<PathGeometry>())
            {
                if (path.PointList.Count < 2)
                    continue;

                var wire = (ISch_Wire)SchematicsUtils.CreateSCHObject(isBus ? TObjectId.eBus : TObjectId.eWire);
                wire.SetState_VerticesCount(path.PointList.Count);
                int index = 1;
                foreach (Pt point in path.PointList)
                {
                    wire.SetState_Vertex(index++, new rt_basic.TLocation { X = MelnotroCoord(point.X), Y = MelnotroCoord(point.Y) });
                }
                wire.SetState_LineWidth(TSize.eSmall);
                wires.Add(wire);
            }
        }
    }
}
