/*
 * Builds a region on the given layer from a closed path's outline. It can first turn very short
 * arcs into straight lines, and then copies the segments into the region's shape.
 */
using Melnotro.Importers.Common.Utils;
using RT_PCB;
using System;

namespace Melnotro.Importers.Expedition
{
    public static partial class MELibGraphic
    {
        public partial class TMELibGraphic
        {
            /// <summary>
            /// A region of the closed path's outline on the layer. With enhanceArcs an arc shorter
            /// than cMinArc is drawn as a straight segment.
            /// </summary>
            private static IPCB_Region CreateRegionFromPath(Path.TPath path, PCB.V7_Layer layer, bool enhanceArcs)
            {
                IPCB_Region region = PcbTranslateUtils.BuildADRegion();
                region.SetState_V7Layer(layer.ToTV7());
                TPolySegment[] segments = path.PolySegmentArray();
                // enhanceArcs is part of the loop condition, so when it is false no segment is
                // looked at.
                for (int i = 0; enhanceArcs && i < segments.Length; i++)
                {
                    // The sweep is brought into 0 to 360 degrees whatever order the angles are in:
                    // Angle1 350 and Angle2 10 give (-340 % 360 + 360) % 360 = 20.
                    double sweep = ((segments[i].Angle2 - segments[i].Angle1) % 360 + 360) % 360;
                    // Arc length is the sweep in radians times the radius, compared in AD units:
                    // 20 degrees at radius 100 is about 34.9.
                    if (segments[i].Kind == TPolySegmentType.ePolySegmentArc && sweep * Math.PI / 180 * segments[i].Radius < TranslateUtils.MECoordToAD(cMinArc))
                        segments[i].Kind = TPolySegmentType.ePolySegmentLine;
                }
                // When the region is not a region shape it is returned with its layer but no
                // outline.
                if (region is IPCB_RegionShape shape)
                {
                    shape.SetState_ShapeSegmentCount(segments.Length);
                    for (int i = 0; i < segments.Length; i++)
                        shape.SetState_ShapeSegment(i, segments[i]);
                    shape.UpdateContourFromShape(true);
                }
                return region;
            }
        }
    }
}
