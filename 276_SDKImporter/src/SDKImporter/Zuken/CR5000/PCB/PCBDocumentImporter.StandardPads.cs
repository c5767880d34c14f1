using System.Linq;
using CRLib.PCB;
using PCB;
using SDKImporter.Common;
using TObjectId = RT_PCB.TObjectId;

namespace SDKImporter.Zuken.CR5000.PCB
{
    /// <summary>
    /// The pad steps no file of the importer held, written from their callers: the simple and the
    /// standard pad (one geometry on each connected signal layer), a pad shape placed as primitives
    /// of its own, and a point tested against a region's outline.
    /// </summary>
    abstract partial class PCBDocumentImporter
    {
        /// <summary>
        /// A simple padstack has one geometry, the same on every connected signal layer: the pad
        /// takes it as its one shape (on the top layer, as a simple pad keeps it).
        /// </summary>
        private void CustomizeSimplePadGeometry(IPCB_Primitive pcbContainer, IPCB_Pad pcbPad, PCBPadstack padstack, ILogSection logSection)
        {
            foreach (var connectStatus in padstack.FootprintPadstack.PadSet)
            {
                if (connectStatus.ConnectStatus != PadstackLayerConnectStatus.CONNECT)
                    continue;
                if (MelnotroLayerByZukenLayer(connectStatus.Layer, out V7_Layer melnotroLayer) && melnotroLayer.IsSignalLayer())
                {
                    CustomizePadGeometry(pcbPad, melnotroLayer, connectStatus.Pad.GeometryList.First(), logSection);
                    return;
                }
            }
        }

        /// <summary>
        /// A standard padstack has one geometry on each connected signal layer: each is set on the
        /// pad's stack for its layer. False when a layer's geometry could not be set.
        /// </summary>
        private bool CustomizeStandardPadGeometry(IPCB_Primitive pcbContainer, IPCB_Pad pcbPad, PCBPadstack padstack, ILogSection logSection)
        {
            bool result = true;
            foreach (var connectStatus in padstack.FootprintPadstack.PadSet)
            {
                if (connectStatus.ConnectStatus != PadstackLayerConnectStatus.CONNECT)
                    continue;
                if (MelnotroLayerByZukenLayer(connectStatus.Layer, out V7_Layer melnotroLayer) && melnotroLayer.IsSignalLayer())
                {
                    result &= CustomizePadGeometry(pcbPad, melnotroLayer, connectStatus.Pad.GeometryList.First(), logSection);
                }
            }
            return result;
        }

        /// <summary>
        /// Without custom pad shapes a pad's shape goes into the container as primitives of its own:
        /// each is put on the layer given and moved from the padstack's origin by the offset given.
        /// </summary>
        private void CustomPadstackPreparePrimitive(IPCB_Primitive primitive, IPCB_Primitive pcbContainer, TV6_Layer side, TV6_Layer layer, ref rt_basic.TLocation offset)
        {
            SetLayer(primitive, layer);
            primitive.MoveByXY(offset.X, offset.Y);
        }

        /// <summary>
        /// True when the point lies inside one of the polygon's outlines and inside none of its holes
        /// (each outline tested by the crossings of a ray from the point).
        /// </summary>
        protected static bool PointInContour(int x, int y, IPCB_GeometricPolygon polygon)
        {
            if (polygon == null)
                return false;

            bool inside = false;
            for (int i = 0; i < polygon.GetState_Count(); i++)
            {
                if (PointInOutline(x, y, polygon.GetState_Contour(i)))
                {
                    if (polygon.GetState_IsHole(i))
                        return false;
                    inside = true;
                }
            }
            return inside;
        }

        private static bool PointInOutline(int x, int y, IPCB_Contour contour)
        {
            bool inside = false;
            int count = contour.GetState_Count();
            for (int i = 0, j = count - 1; i < count; j = i++)
            {
                double xi = contour.GetState_PointX(i), yi = contour.GetState_PointY(i);
                double xj = contour.GetState_PointX(j), yj = contour.GetState_PointY(j);
                if ((yi > y) != (yj > y) && x < (xj - xi) * (y - yi) / (yj - yi) + xi)
                    inside = !inside;
            }
            return inside;
        }
    }
}
