/*
 * Wraps the PCB server's contour maker so a wrapped primitive on a wrapped layer can be expanded
 * into a geometric polygon. The arc resolution used for the expansion is read and written through
 * the ArcResolution property.
 */
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Pcb.DataModel.Wrappers.Common;
using RT_PCB;

namespace Melnotro.Pcb.Tools.Common
{
    /// <summary>
    /// Class for expanding contours given a primitive, expansion and layer.
    /// </summary>
    public class ContourMaker
    {
        /// <summary>
        /// Fetched once per instance, including through the resolution constructor that chains to
        /// the default one. Every member checks it for null, so with no server ArcResolution reads
        /// 0 and MakeContour returns null.
        /// </summary>
        private readonly IPCB_ContourMaker FContourMaker = global::PCB.GlobalVars.PCBServer.PCBContourMaker();

        public ContourMaker() { }

        private void SetState_ArcResolution(int value)
        {
            FContourMaker?.SetState_ArcResolution(value);
        }

        private int GetState_ArcResolution()
        {
            if (FContourMaker != null)
            {
                return FContourMaker.GetState_ArcResolution();
            }
            return 0;
        }
        public ContourMaker(int anArcResolution) : this()
        {
            ArcResolution = anArcResolution;
        }
        public IPCB_GeometricPolygon MakeContour(Primitive aPrim, int aExpansion, TV7_LayerWrapper aLayer)
        {
             // The wrapped primitive and the layer are converted to the server's own interface
             // types before the call, since the contour maker works only on those.
             IPCB_Primitive aPrimitive = Melnotro.Pcb.DataModel.Wrappers.Common.Utils.ConvertPrimitive(aPrim);
            return FContourMaker?.MakeContour(aPrimitive, aExpansion, aLayer.Safe_V6_Layer());
        }
        public int ArcResolution
         { get =>  GetState_ArcResolution();
             set =>  SetState_ArcResolution(value);
        }
    }
}
