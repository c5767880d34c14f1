/*
 * Gives absolute and parent-local coordinates for PCB primitives as extension methods. GetAbsCoord
 * switches on the runtime type and hands off to a private per-type GetAbsX/GetAbsY pair, each
 * reading that type's own reference point: a location, a snap point, a corner or centre of a
 * bounding rectangle, or the first polygon vertex. Types not listed fall back to IPCB_Primitive3
 * state X/Y. Local coordinates are found by translating by the parent group's absolute position
 * and rotating back by its rotation.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using TeldeZa.Helpers;
using RT_PCB;

namespace TeldeZa.Contracts.Helpers
{
    public static class PcbLocation
    {
        /// <summary>
        /// Type patterns are tried top to bottom and the first match wins, so a primitive
        /// implementing several listed interfaces gets the earliest case's reference point. Inside
        /// each case the typed variable makes overload resolution choose the more specific private
        /// extension below rather than the public IPCB_Primitive one, so there is no recursion. The
        /// default cast throws InvalidCastException for a primitive that does not implement
        /// IPCB_Primitive3.
        /// </summary>
        private static int GetAbsCoord(this IPCB_Primitive pcbPrim, bool isX)
        {
            switch (pcbPrim)
            {
                case IPCB_Via pcbVia:
                    return isX ? pcbVia.GetAbsX() : pcbVia.GetAbsY();

                case IPCB_Pad pcbPad:
                    return isX ? pcbPad.GetAbsX() : pcbPad.GetAbsY();

                case IPCB_ComponentBody pcbComponentBody:
                    return isX ? pcbComponentBody.GetAbsX() : pcbComponentBody.GetAbsY();

                case IPCB_Fill pcbFill:
                    return isX ? pcbFill.GetAbsX() : pcbFill.GetAbsY();

                case IPCB_Text pcbText:
                    return isX ? pcbText.GetAbsX() : pcbText.GetAbsY();

                case IPCB_BoardRegion pcbBoardRegion:
                    return isX ? pcbBoardRegion.GetAbsX() : pcbBoardRegion.GetAbsY();

                case IPCB_Region pcbRegion:
                    return isX ? pcbRegion.GetAbsX() : pcbRegion.GetAbsY();

                case IPCB_Polygon pcbPolygon:
                    return isX ? pcbPolygon.GetAbsX() : pcbPolygon.GetAbsY();

                case IPCB_Group pcbGroup:
                    return isX ? pcbGroup.GetAbsX() : pcbGroup.GetAbsY();

                case PCBInterfaces.IPCB_DrillTableSU pcbDrillTable:
                    return isX ? pcbDrillTable.GetAbsX() : pcbDrillTable.GetAbsY();

                case PCBInterfaces.IPCB_LayerStackTable pcbLayerStackTable:
                    return isX ? pcbLayerStackTable.GetAbsX() : pcbLayerStackTable.GetAbsY();

                case IPCB_RectangleTool pcbRectangle:
                    return isX ? pcbRectangle.GetAbsX() : pcbRectangle.GetAbsY();

                case IPCB_SmartUnionObject pcbSmartUnion:
                    return isX ? pcbSmartUnion.GetAbsX() : pcbSmartUnion.GetAbsY();

                case IPCB_RectangularPrimitive pcbRectPrimitive:
                    return isX ? pcbRectPrimitive.GetAbsX() : pcbRectPrimitive.GetAbsY();

                default:
                    return isX ? ((PCBInterfaces.IPCB_Primitive3)pcbPrim).GetState_X() : ((PCBInterfaces.IPCB_Primitive3)pcbPrim).GetState_Y();
            }
        }

        /// <summary>
        /// Absolute X by type dispatch; GetAbsY mirrors it for Y.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int GetAbsX(this IPCB_Primitive pcbPrim)
        {
            return GetAbsCoord(pcbPrim, true);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int GetAbsY(this IPCB_Primitive pcbPrim)
        {
            return GetAbsCoord(pcbPrim, false);
        }

        /// <summary>
        /// Converts both coordinates and keeps only X; callers needing both should use
        /// ConvertToLocal with out parameters to avoid doing the work twice.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int GetLocalX(this IPCB_Primitive pcbPrim)
        {
            ConvertToLocal(pcbPrim, pcbPrim.GetAbsX(), pcbPrim.GetAbsY(), out int localX, out int localY);
            return localX;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static int GetLocalY(this IPCB_Primitive pcbPrim)
        {
            ConvertToLocal(pcbPrim, pcbPrim.GetAbsX(), pcbPrim.GetAbsY(), out int localX, out int localY);
            return localY;
        }

        /// <summary>
        /// The point is expressed in the frame of this primitive's parent group, not of the
        /// primitive itself. With no parent, absolute and local coincide. Example with an unrotated
        /// parent at (1000, 2000): the point (1500, 2500) becomes (500, 500).
        /// </summary>
        public static Point ConvertToLocal(this IPCB_Primitive pcbPrim, Point absPoint)
        {
            var group = pcbPrim.GetParent();
            if (group == null)
            {
                return absPoint;
            }

            double localX = absPoint.X - group.GetAbsX();
            double localY = absPoint.Y - group.GetAbsY();
            // The parent's rotation comes from PcbRotation.GetAbsRotation, which is 0 for types it
            // does not list, so such parents only translate. Working in double keeps rounding to
            // one step at the end, and Math.Round rounds halves to even, so 2.5 gives 2.
            MathHelper.RotateDeg(-((IPCB_Primitive)group).GetAbsRotation(), ref localX, ref localY);
            return new Point((int)Math.Round(localX), (int)Math.Round(localY));
        }

        /// <summary>
        /// Same conversion as the Point overload, with the result split into out parameters.
        /// </summary>
        public static void ConvertToLocal(this IPCB_Primitive pcbPrim, int absX, int absY, out int localX, out int localY)
        {
            var point = ConvertToLocal(pcbPrim, new Point(absX, absY));
            localX = point.X;
            localY = point.Y;
        }

        private static int GetAbsX(this IPCB_Via pcbVia)
        {
            return pcbVia.GetState_XLocation();
        }

        private static int GetAbsY(this IPCB_Via pcbVia)
        {
            return pcbVia.GetState_YLocation();
        }

        private static int GetAbsX(this IPCB_Pad pcbPad)
        {
            return pcbPad.GetState_XLocation();
        }

        private static int GetAbsY(this IPCB_Pad pcbPad)
        {
            return pcbPad.GetState_YLocation();
        }

        /// <summary>
        /// Text is located by its snap point, reached through IPCB_Text3; the cast throws for text
        /// objects that do not implement it.
        /// </summary>
        private static int GetAbsX(this IPCB_Text pcbText)
        {
            return ((IPCB_Text3) pcbText).GetState_SnapPointX();
        }

        private static int GetAbsY(this IPCB_Text pcbText)
        {
            return ((IPCB_Text3)pcbText).GetState_SnapPointY();
        }

        private static int GetAbsX(this IPCB_Group pcbGroup)
        {
            return pcbGroup.GetState_XLocation();
        }

        private static int GetAbsY(this IPCB_Group pcbGroup)
        {
            return pcbGroup.GetState_YLocation();
        }

        /// <summary>
        /// Smart unions use the x1/y1 corner of their bounding rectangle, not its centre.
        /// </summary>
        private static int GetAbsX(this IPCB_SmartUnionObject pcbSmartUnion)
        {
            return pcbSmartUnion.BoundingRectangle().x1;
        }

        private static int GetAbsY(this IPCB_SmartUnionObject pcbSmartUnion)
        {
            return pcbSmartUnion.BoundingRectangle().y1;
        }

        /// <summary>
        /// Layer stack and drill tables both use their first corner, X1/Y1.
        /// </summary>
        private static int GetAbsX(this PCBInterfaces.IPCB_LayerStackTable pcbLayerStackTable)
        {
            return pcbLayerStackTable.GetState_X1Location();
        }

        private static int GetAbsY(this PCBInterfaces.IPCB_LayerStackTable pcbLayerStackTable)
        {
            return pcbLayerStackTable.GetState_Y1Location();
        }

        private static int GetAbsX(this PCBInterfaces.IPCB_DrillTableSU pcbDrillTable)
        {
            return pcbDrillTable.GetState_X1Location();
        }

        private static int GetAbsY(this PCBInterfaces.IPCB_DrillTableSU pcbDrillTable)
        {
            return pcbDrillTable.GetState_Y1Location();
        }

        /// <summary>
        /// Rectangle tools use their centre.
        /// </summary>
        private static int GetAbsX(this IPCB_RectangleTool pcbRectangle)
        {
            return pcbRectangle.GetState_XCenter();
        }

        private static int GetAbsY(this IPCB_RectangleTool pcbRectangle)
        {
            return pcbRectangle.GetState_YCenter();
        }

        /// <summary>
        /// Board regions use the bounding rectangle centre; integer division truncates, so Left 0
        /// and Right 5 give 2.
        /// </summary>
        private static int GetAbsX(this IPCB_BoardRegion pcbBoardRegion)
        {
            return (pcbBoardRegion.BoundingRectangle().Left + pcbBoardRegion.BoundingRectangle().Right) / 2;
        }

        private static int GetAbsY(this IPCB_BoardRegion pcbBoardRegion)
        {
            return (pcbBoardRegion.BoundingRectangle().Bottom + pcbBoardRegion.BoundingRectangle().Top) / 2;
        }

        /// <summary>
        /// Regions read state X/Y through IPCB_Region2.
        /// </summary>
        private static int GetAbsX(this IPCB_Region pcbRegion)
        {
            return ((IPCB_Region2)pcbRegion).GetState_X();
        }

        private static int GetAbsY(this IPCB_Region pcbRegion)
        {
            return ((IPCB_Region2)pcbRegion).GetState_Y();
        }

        /// <summary>
        /// Polygons are located by the first vertex of segment 0; a polygon with no points reads as
        /// 0.
        /// </summary>
        private static int GetAbsX(this IPCB_Polygon pcbPolygon)
        {
            if (pcbPolygon.GetState_PointCount() <= 0)
            {
                return 0;
            }

            return pcbPolygon.GetState_Segments(0).vx;
        }

        private static int GetAbsY(this IPCB_Polygon pcbPolygon)
        {
            if (pcbPolygon.GetState_PointCount() <= 0)
            {
                return 0;
            }

            return pcbPolygon.GetState_Segments(0).vy;
        }

        private static int GetAbsX(this IPCB_Fill pcbFill)
        {
            return pcbFill.GetState_LocationX();
        }

        private static int GetAbsY(this IPCB_Fill pcbFill)
        {
            return pcbFill.GetState_LocationY();
        }

        /// <summary>
        /// Component bodies use their snap point.
        /// </summary>
        private static int GetAbsX(this IPCB_ComponentBody pcbComponentBody)
        {
            return pcbComponentBody.GetState_SnapPointX();
        }

        private static int GetAbsY(this IPCB_ComponentBody pcbComponentBody)
        {
            return pcbComponentBody.GetState_SnapPointY();
        }

        private static int GetAbsX(this IPCB_RectangularPrimitive pcbRectPrimitive)
        {
            return pcbRectPrimitive.GetState_XLocation();
        }

        private static int GetAbsY(this IPCB_RectangularPrimitive pcbRectPrimitive)
        {
            return pcbRectPrimitive.GetState_YLocation();
        }
    }
}
