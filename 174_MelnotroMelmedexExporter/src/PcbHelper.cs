using System;
using System.Collections.Generic;
using Rt_LayerStackManager.Interfaces;
using RT_PCB;

namespace Melnotro.Melmedex.Exporter
{
    /// <summary>
    /// The board's internal coordinates (10000 a mil) in mils, millimetres and metres, the turn of
    /// an outline's arc segment, the kinds of the board's layers and of the layer stack manager's
    /// layers (by their type identifiers), a group's objects and a string's stable hash.
    /// </summary>
    static class PcbHelper
    {
        const double CoordsPerMil = 10000.0;
        const double MillimetersPerMil = 0.0254;

        public static double PcbCoordToMil(double coord) => coord / CoordsPerMil;

        public static double PcbCoordToMillimeters(double coord) => coord / CoordsPerMil * MillimetersPerMil;

        public static int MilToPcbCoord(double mil) => (int)Math.Round(mil * CoordsPerMil);

        public static int MillimetersToPcbCoord(double millimeters) => MilToPcbCoord(millimeters / MillimetersPerMil);

        public static int MetersToPcbCoord(double meters) => MillimetersToPcbCoord(meters * 1000.0);

        /// <summary>
        /// An arc segment starts at its vertex: it turns clockwise when the vertex lies nearer the
        /// end at Angle2 than the end at Angle1 (it runs from Angle2 back to Angle1).
        /// </summary>
        public static bool IsClockWiseArc(PCB.PolySegment segment)
        {
            double a1 = MathUtils.ToRadians(segment.Angle1), a2 = MathUtils.ToRadians(segment.Angle2);
            double d1 = MathUtils.GetDistance(segment.Cx + segment.Radius * Math.Cos(a1), segment.Cy + segment.Radius * Math.Sin(a1), segment.Vx, segment.Vy);
            double d2 = MathUtils.GetDistance(segment.Cx + segment.Radius * Math.Cos(a2), segment.Cy + segment.Radius * Math.Sin(a2), segment.Vx, segment.Vy);
            return d1 > d2;
        }
    
        public static PCB.V7_Layer V7_Layer(this IPCB_LayerObject layer) => layer.V7_LayerID();

        public static Basic.TV7_Layer ToV7Layer(this TV6_Layer layer) => (TV7_LayerWrapper)layer;

        public static bool IsElectrical(this IPCB_LayerObject layer) => layer.V7_Layer().IsElectricalLayer();

        public static bool IsInternalPlane(this IPCB_LayerObject layer) => layer.V7_Layer().IsInternalPlaneLayer();

        public static bool IsPasteMask(this ILsmSdkLayer2 layer) => IsType(layer, Consts.PasteMaskTypeId);

        public static bool IsSolderMask(this ILsmSdkLayer2 layer) => IsType(layer, Consts.SolderMaskLayerTypeId);

        public static bool IsElectrical(this ILsmSdkLayer2 layer) =>
            IsType(layer, Consts.SignalLayerTypeId) || IsType(layer, Consts.PlaneLayerTypeId) || IsType(layer, Consts.PEConductiveLayerTypeId);

        public static bool IsDielectric(this ILsmSdkLayer2 layer) =>
            IsType(layer, Consts.DielectricLayerTypeId) || IsType(layer, Consts.IsolationLayerTypeId) ||
            IsType(layer, Consts.CoreLayerTypeId) || IsType(layer, Consts.PrepregLayerTypeId);

        static bool IsType(ILsmSdkLayer2 layer, string typeId) => string.Equals(layer.GetState_TypeId(), typeId, StringComparison.OrdinalIgnoreCase);

        /// <summary>The group's objects that accept takes.</summary>
        public static IEnumerable<IPCB_Primitive> GetGroupObjects(this IPCB_Group group, Func<IPCB_Primitive, bool> accept)
        {
            IPCB_GroupIterator iterator = group.GroupIterator_Create();
            try
            {
                iterator.SetState_FilterAll();
                for (IPCB_Primitive primitive = iterator.FirstPCBObject(); primitive != null; primitive = iterator.NextPCBObject())
                {
                    if (accept(primitive))
                        yield return primitive;
                }
            }
            finally
            {
                group.GroupIterator_Destroy(ref iterator);
            }
        }
    }
}
