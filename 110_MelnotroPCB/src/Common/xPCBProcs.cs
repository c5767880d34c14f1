/*
 * Static helpers for the PCB code, with no fields and no shared state. They convert internal
 * integer coordinates into rounded mils, millimetres or scroll positions, and clamp doubles into
 * int range. They also swap and order values, and translate layer and plot-layer enum values
 * between the TV3 and TV6 families in both directions. A range group normalises each range with
 * EnsureOrder, tests overlap with the inclusive InRange check, and then clips or widens; the int
 * overloads of RangeIntersection and RangeUnion widen to double, call the double version and come
 * back through Round. The rest parse strings into object ids and snapping-entity sets, name enum
 * values for display, build point and rectangle wrappers, and ask product feature flags whether a
 * layer allows custom pad shapes.
 */
using System;

namespace Melnotro.Pcb.Common
{
    using TV3 = xPCBTypes.TV3_Layer;
    using TV6 = RT_PCB.TV6_Layer;
    using TV3P = xPCBTypes.TV3_PlotLayer;
    using TV6P = RT_PCB.TV6_PlotLayer;

    public static class xPCBProcs
    {
        /// <summary>
        /// Passes the coordinate to RT_PCBProcs.CoordToMils and rounds the returned double through
        /// Round, so a NaN comes back as 0 and a result beyond int range is clamped instead of
        /// reaching an unchecked cast.
        /// </summary>
        public static int CoordToIntMils(int c)
        {
            return Round(Melnotro.Edp.Interfaces.RT_PCBProcs.CoordToMils(c));
        }

        /// <summary>
        /// Same path as CoordToIntMils but through CoordToMMs, so the result is a whole number of
        /// millimetres and any fraction is lost to Round, with half-way values going to the even
        /// neighbour.
        /// </summary>
        public static int CoordToIntMMs(int c)
        {
            return Round(Melnotro.Edp.Interfaces.RT_PCBProcs.CoordToMMs(c));
        }

        /// <summary>
        /// Linear rescale of a coordinate onto a scroll range: c / 999990000 * 32000, rounded
        /// through Round. For example c = 999990000 gives 32000, c = 499995000 gives 16000, and a
        /// negative coordinate gives a negative scroll position of the same proportion.
        /// </summary>
        public static int CoordToScroll(int c)
        {
            return Round(1.0 * c / 999990000.0 * 32000.0);
        }

        /// <summary>
        /// Inverse of CoordToScroll: s / 32000 * 999990000, rounded, so s = 16000 gives 499995000.
        /// One scroll step spans about 31250 coordinate units, so a coordinate sent through
        /// CoordToScroll and back lands on the nearest step and not on its starting value.
        /// </summary>
        public static int ScrollToCoord(int s)
        {
            return Round(1.0 * s / 32000.0 * 999990000.0);
        }

        /// <summary>
        /// MinCoord and MaxCoord compare plain ints with no clamping or unit change; on equal
        /// inputs either one returns that shared value.
        /// </summary>
        public static int MinCoord(int i, int j) => (i < j) ? i : j;

        public static int MaxCoord(int i, int j) => (i > j) ? i : j;

        /// <summary>
        /// Generic exchange behind every typed swap wrapper below; through the ref parameters the
        /// caller's own variables, fields or array elements are exchanged, and passing the same
        /// variable twice leaves it as it was.
        /// </summary>
        public static void Swap<T>(ref T a, ref T b)
        {
            T temp = a;
            a = b;
            b = temp;
        }

        /// <summary>
        /// The typed swap methods only forward to Swap&lt;T&gt; and differ in parameter type alone;
        /// IntSwap and CoordSwap both take int, and GeoSwap and AngleSwap both take double, so
        /// choosing between them does not change behaviour.
        /// </summary>
        public static void LayerSwap(ref RT_PCB.TV7_LayerWrapper a, ref RT_PCB.TV7_LayerWrapper b)
            => Swap(ref a, ref b);

        public static void IntSwap(ref int a, ref int b)
            => Swap(ref a, ref b);

        public static void GeoSwap(ref double a, ref double b)
            => Swap(ref a, ref b);

        public static void AngleSwap(ref double a, ref double b)
            => Swap(ref a, ref b);

        public static void CoordSwap(ref int a, ref int b)
            => Swap(ref a, ref b);

        public static void PointerSwap(ref nint a, ref nint b)
            => Swap(ref a, ref b);

        /// <summary>
        /// Converts a double to int with guards placed before the cast. NaN gives 0, and anything
        /// above int.MaxValue, positive infinity included, gives int.MaxValue. Anything below
        /// int.MinValue gives int.MinValue + 1, one above the most negative int. In range,
        /// Math.Round uses its default half-to-even rule, so 2.5 becomes 2, 3.5 becomes 4 and -2.5
        /// becomes -2.
        /// </summary>
        public static int Round(double x)
        {
            if (double.IsNaN(x))
                return 0;

            if (x > int.MaxValue)
                return int.MaxValue;

            if (x < int.MinValue)
                return int.MinValue + 1;

            return (int)Math.Round(x);
        }

        /// <summary>
        /// Same NaN guard as Round, but the fraction is dropped toward zero, so 2.7 gives 2 and
        /// -2.7 gives -2. The bounds use &gt;= and &lt;=, and the low clamp is int.MinValue itself,
        /// so Trunc(-1e12) is int.MinValue while Round(-1e12) is int.MinValue + 1.
        /// </summary>
        public static int Trunc(double x)
        {
            if (double.IsNaN(x))
                return 0;

            if (x >= int.MaxValue)
                return int.MaxValue;

            if (x <= int.MinValue)
                return int.MinValue;

            return (int)Math.Truncate(x);
        }

        /// <summary>
        /// One case per TV3 layer member, each mapped to the TV6 member of the same name. Only grid
        /// colours 1 and 10, mechanical layers 1 to 4 and four internal planes are listed.
        /// Convert_Version4Layer_ToVersion3Layer holds the same pairs reversed, so a listed member
        /// survives a round trip through both methods unchanged. Adding a layer therefore means
        /// adding a case to both switches.
        /// </summary>
        public static TV6 Convert_Version3Layer_ToVersion4Layer(TV3 aV3Layer)
        {
            // Any input with no case, including an int cast to the enum, falls through the switch
            // and returns this eNoLayer start value; the explicit eModelLayers_NoLayer case gives
            // the same result.
            TV6 result = TV6.eNoLayer;
            switch (aV3Layer)
            {
                case TV3.eModelLayers_NoLayer:
                    result = TV6.eNoLayer;
                    break;
                case TV3.eModelLayers_TopLayer:
                    result = TV6.eTopLayer;
                    break;
                case TV3.eModelLayers_MidLayer1:
                    result = TV6.eMidLayer1;
                    break;
                case TV3.eModelLayers_MidLayer2:
                    result = TV6.eMidLayer2;
                    break;
                case TV3.eModelLayers_MidLayer3:
                    result = TV6.eMidLayer3;
                    break;
                case TV3.eModelLayers_MidLayer4:
                    result = TV6.eMidLayer4;
                    break;
                case TV3.eModelLayers_MidLayer5:
                    result = TV6.eMidLayer5;
                    break;
                case TV3.eModelLayers_MidLayer6:
                    result = TV6.eMidLayer6;
                    break;
                case TV3.eModelLayers_MidLayer7:
                    result = TV6.eMidLayer7;
                    break;
                case TV3.eModelLayers_MidLayer8:
                    result = TV6.eMidLayer8;
                    break;
                case TV3.eModelLayers_MidLayer9:
                    result = TV6.eMidLayer9;
                    break;
                case TV3.eModelLayers_MidLayer10:
                    result = TV6.eMidLayer10;
                    break;
                case TV3.eModelLayers_MidLayer11:
                    result = TV6.eMidLayer11;
                    break;
                case TV3.eModelLayers_MidLayer12:
                    result = TV6.eMidLayer12;
                    break;
                case TV3.eModelLayers_MidLayer13:
                    result = TV6.eMidLayer13;
                    break;
                case TV3.eModelLayers_MidLayer14:
                    result = TV6.eMidLayer14;
                    break;
                case TV3.eModelLayers_BottomLayer:
                    result = TV6.eBottomLayer;
                    break;
                case TV3.eModelLayers_TopOverlay:
                    result = TV6.eTopOverlay;
                    break;
                case TV3.eModelLayers_BottomOverlay:
                    result = TV6.eBottomOverlay;
                    break;
                case TV3.eModelLayers_TopPaste:
                    result = TV6.eTopPaste;
                    break;
                case TV3.eModelLayers_BottomPaste:
                    result = TV6.eBottomPaste;
                    break;
                case TV3.eModelLayers_TopSolder:
                    result = TV6.eTopSolder;
                    break;
                case TV3.eModelLayers_BottomSolder:
                    result = TV6.eBottomSolder;
                    break;
                case TV3.eInternalPlane1:
                    result = TV6.eInternalPlane1;
                    break;
                case TV3.eInternalPlane2:
                    result = TV6.eInternalPlane2;
                    break;
                case TV3.eInternalPlane3:
                    result = TV6.eInternalPlane3;
                    break;
                case TV3.eInternalPlane4:
                    result = TV6.eInternalPlane4;
                    break;
                case TV3.eDrillGuide:
                    result = TV6.eDrillGuide;
                    break;
                case TV3.eKeepOutLayer:
                    result = TV6.eKeepOutLayer;
                    break;
                case TV3.eMechanical1:
                    result = TV6.eMechanical1;
                    break;
                case TV3.eMechanical2:
                    result = TV6.eMechanical2;
                    break;
                case TV3.eMechanical3:
                    result = TV6.eMechanical3;
                    break;
                case TV3.eMechanical4:
                    result = TV6.eMechanical4;
                    break;
                case TV3.eDrillDrawing:
                    result = TV6.eDrillDrawing;
                    break;
                case TV3.eMultiLayer:
                    result = TV6.eMultiLayer;
                    break;
                case TV3.eConnectLayer:
                    result = TV6.eConnectLayer;
                    break;
                case TV3.eBackGroundLayer:
                    result = TV6.eBackGroundLayer;
                    break;
                case TV3.eDRCErrorLayer:
                    result = TV6.eDRCErrorLayer;
                    break;
                case TV3.eHighlightLayer:
                    result = TV6.eHighlightLayer;
                    break;
                case TV3.eGridColor1:
                    result = TV6.eGridColor1;
                    break;
                case TV3.eGridColor10:
                    result = TV6.eGridColor10;
                    break;
                case TV3.ePadHoleLayer:
                    result = TV6.ePadHoleLayer;
                    break;
                case TV3.eViaHoleLayer:
                    result = TV6.eViaHoleLayer;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Plot-layer counterpart of the layer conversion, again matched member by member.
        /// Mechanical plot layers 1 to 6, 15 and 16 and drill pairs 1 to 8 are covered, and an
        /// unmatched value returns ePlotLayerNone. Convert_Version4PlotLayer_ToVersion3PlotLayer
        /// mirrors every pair, so the two switches must be changed together.
        /// </summary>
        public static TV6P Convert_Version3PlotLayer_ToVersion4PlotLayer(TV3P aV3PlotLayer)
        {
            TV6P result = TV6P.ePlotLayerNone;
            switch (aV3PlotLayer)
            {
                case TV3P.ePlotLayer_None:
                    result = TV6P.ePlotLayerNone;
                    break;
                case TV3P.ePlotLayer_TopLayer:
                    result = TV6P.ePlotLayerTopLayer;
                    break;
                case TV3P.ePlotLayer_MidLayer1:
                    result = TV6P.ePlotLayerMidLayer1;
                    break;
                case TV3P.ePlotLayer_MidLayer2:
                    result = TV6P.ePlotLayerMidLayer2;
                    break;
                case TV3P.ePlotLayer_MidLayer3:
                    result = TV6P.ePlotLayerMidLayer3;
                    break;
                case TV3P.ePlotLayer_MidLayer4:
                    result = TV6P.ePlotLayerMidLayer4;
                    break;
                case TV3P.ePlotLayer_MidLayer5:
                    result = TV6P.ePlotLayerMidLayer5;
                    break;
                case TV3P.ePlotLayer_MidLayer6:
                    result = TV6P.ePlotLayerMidLayer6;
                    break;
                case TV3P.ePlotLayer_MidLayer7:
                    result = TV6P.ePlotLayerMidLayer7;
                    break;
                case TV3P.ePlotLayer_MidLayer8:
                    result = TV6P.ePlotLayerMidLayer8;
                    break;
                case TV3P.ePlotLayer_MidLayer9:
                    result = TV6P.ePlotLayerMidLayer9;
                    break;
                case TV3P.ePlotLayer_MidLayer10:
                    result = TV6P.ePlotLayerMidLayer10;
                    break;
                case TV3P.ePlotLayer_MidLayer11:
                    result = TV6P.ePlotLayerMidLayer11;
                    break;
                case TV3P.ePlotLayer_MidLayer12:
                    result = TV6P.ePlotLayerMidLayer12;
                    break;
                case TV3P.ePlotLayer_MidLayer13:
                    result = TV6P.ePlotLayerMidLayer13;
                    break;
                case TV3P.ePlotLayer_MidLayer14:
                    result = TV6P.ePlotLayerMidLayer14;
                    break;
                case TV3P.ePlotLayer_BottomLayer:
                    result = TV6P.ePlotLayerBottomLayer;
                    break;
                case TV3P.ePlotLayer_TopOverlay:
                    result = TV6P.ePlotLayerTopOverlay;
                    break;
                case TV3P.ePlotLayer_BottomOverlay:
                    result = TV6P.ePlotLayerBottomOverlay;
                    break;
                case TV3P.ePlotLayer_TopPaste:
                    result = TV6P.ePlotLayerTopPaste;
                    break;
                case TV3P.ePlotLayer_BottomPaste:
                    result = TV6P.ePlotLayerBottomPaste;
                    break;
                case TV3P.ePlotLayer_TopSolder:
                    result = TV6P.ePlotLayerTopSolder;
                    break;
                case TV3P.ePlotLayer_BottomSolder:
                    result = TV6P.ePlotLayerBottomSolder;
                    break;
                case TV3P.ePlotLayer_InternalPlane1:
                    result = TV6P.ePlotLayerInternalPlane1;
                    break;
                case TV3P.ePlotLayer_InternalPlane2:
                    result = TV6P.ePlotLayerInternalPlane2;
                    break;
                case TV3P.ePlotLayer_InternalPlane3:
                    result = TV6P.ePlotLayerInternalPlane3;
                    break;
                case TV3P.ePlotLayer_InternalPlane4:
                    result = TV6P.ePlotLayerInternalPlane4;
                    break;
                case TV3P.ePlotLayer_DrillGuide:
                    result = TV6P.ePlotLayerDrillGuide;
                    break;
                case TV3P.ePlotLayer_KeepOutLayer:
                    result = TV6P.ePlotLayerKeepOutLayer;
                    break;
                case TV3P.ePlotLayer_Mechanical1:
                    result = TV6P.ePlotLayerMechanical1;
                    break;
                case TV3P.ePlotLayer_Mechanical2:
                    result = TV6P.ePlotLayerMechanical2;
                    break;
                case TV3P.ePlotLayer_Mechanical3:
                    result = TV6P.ePlotLayerMechanical3;
                    break;
                case TV3P.ePlotLayer_Mechanical4:
                    result = TV6P.ePlotLayerMechanical4;
                    break;
                case TV3P.ePlotLayer_Mechanical5:
                    result = TV6P.ePlotLayerMechanical5;
                    break;
                case TV3P.ePlotLayer_Mechanical6:
                    result = TV6P.ePlotLayerMechanical6;
                    break;
                case TV3P.ePlotLayer_Mechanical15:
                    result = TV6P.ePlotLayerMechanical15;
                    break;
                case TV3P.ePlotLayer_Mechanical16:
                    result = TV6P.ePlotLayerMechanical16;
                    break;
                case TV3P.ePlotLayer_DrillDrawing:
                    result = TV6P.ePlotLayerDrillDrawing;
                    break;
                case TV3P.ePlotLayer_MultiLayer:
                    result = TV6P.ePlotLayerMultiLayer;
                    break;
                case TV3P.ePlotLayer_ConnectLayer:
                    result = TV6P.ePlotLayerConnectLayer;
                    break;
                case TV3P.ePlotLayer_BackGroundLayer:
                    result = TV6P.ePlotLayerBackGroundLayer;
                    break;
                case TV3P.ePlotLayer_DRCErrorLayer:
                    result = TV6P.ePlotLayerDRCErrorLayer;
                    break;
                case TV3P.ePlotLayer_DrillPair1:
                    result = TV6P.ePlotLayerDrillPair1;
                    break;
                case TV3P.ePlotLayer_DrillPair2:
                    result = TV6P.ePlotLayerDrillPair2;
                    break;
                case TV3P.ePlotLayer_DrillPair3:
                    result = TV6P.ePlotLayerDrillPair3;
                    break;
                case TV3P.ePlotLayer_DrillPair4:
                    result = TV6P.ePlotLayerDrillPair4;
                    break;
                case TV3P.ePlotLayer_DrillPair5:
                    result = TV6P.ePlotLayerDrillPair5;
                    break;
                case TV3P.ePlotLayer_DrillPair6:
                    result = TV6P.ePlotLayerDrillPair6;
                    break;
                case TV3P.ePlotLayer_DrillPair7:
                    result = TV6P.ePlotLayerDrillPair7;
                    break;
                case TV3P.ePlotLayer_DrillPair8:
                    result = TV6P.ePlotLayerDrillPair8;
                    break;
                // The last four pairs are matched across different names: Pad2net becomes
                // ConnectionsLayer, Pad2all AllPads, ViaAll AllVias and ViaNone ViaHoles. The
                // reverse method holds exactly these four pairs turned round.
                case TV3P.ePlotLayer_Pad2net:
                    result = TV6P.ePlotLayerConnectionsLayer;
                    break;
                case TV3P.ePlotLayer_Pad2all:
                    result = TV6P.ePlotLayerAllPads;
                    break;
                case TV3P.ePlotLayer_ViaAll:
                    result = TV6P.ePlotLayerAllVias;
                    break;
                case TV3P.ePlotLayer_ViaNone:
                    result = TV6P.ePlotLayerViaHoles;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Reverse of Convert_Version3Layer_ToVersion4Layer with the same pairs. Only eNoLayer maps
        /// to eModelLayers_NoLayer, while a TV6 value with no case comes back as
        /// eModelLayers_TopLayer. An unmapped TV6 layer therefore reads as the top layer after
        /// conversion.
        /// </summary>
        public static TV3 Convert_Version4Layer_ToVersion3Layer(TV6 aV4Layer)
        {
            // Start value kept when no case below matches; it differs from the no-layer default
            // used by the forward method.
            TV3 result = TV3.eModelLayers_TopLayer;
            switch (aV4Layer)
            {
                case TV6.eNoLayer:
                    result = TV3.eModelLayers_NoLayer;
                    break;
                case TV6.eTopLayer:
                    result = TV3.eModelLayers_TopLayer;
                    break;
                case TV6.eMidLayer1:
                    result = TV3.eModelLayers_MidLayer1;
                    break;
                case TV6.eMidLayer2:
                    result = TV3.eModelLayers_MidLayer2;
                    break;
                case TV6.eMidLayer3:
                    result = TV3.eModelLayers_MidLayer3;
                    break;
                case TV6.eMidLayer4:
                    result = TV3.eModelLayers_MidLayer4;
                    break;
                case TV6.eMidLayer5:
                    result = TV3.eModelLayers_MidLayer5;
                    break;
                case TV6.eMidLayer6:
                    result = TV3.eModelLayers_MidLayer6;
                    break;
                case TV6.eMidLayer7:
                    result = TV3.eModelLayers_MidLayer7;
                    break;
                case TV6.eMidLayer8:
                    result = TV3.eModelLayers_MidLayer8;
                    break;
                case TV6.eMidLayer9:
                    result = TV3.eModelLayers_MidLayer9;
                    break;
                case TV6.eMidLayer10:
                    result = TV3.eModelLayers_MidLayer10;
                    break;
                case TV6.eMidLayer11:
                    result = TV3.eModelLayers_MidLayer11;
                    break;
                case TV6.eMidLayer12:
                    result = TV3.eModelLayers_MidLayer12;
                    break;
                case TV6.eMidLayer13:
                    result = TV3.eModelLayers_MidLayer13;
                    break;
                case TV6.eMidLayer14:
                    result = TV3.eModelLayers_MidLayer14;
                    break;
                case TV6.eBottomLayer:
                    result = TV3.eModelLayers_BottomLayer;
                    break;
                case TV6.eTopOverlay:
                    result = TV3.eModelLayers_TopOverlay;
                    break;
                case TV6.eBottomOverlay:
                    result = TV3.eModelLayers_BottomOverlay;
                    break;
                case TV6.eTopPaste:
                    result = TV3.eModelLayers_TopPaste;
                    break;
                case TV6.eBottomPaste:
                    result = TV3.eModelLayers_BottomPaste;
                    break;
                case TV6.eTopSolder:
                    result = TV3.eModelLayers_TopSolder;
                    break;
                case TV6.eBottomSolder:
                    result = TV3.eModelLayers_BottomSolder;
                    break;
                case TV6.eInternalPlane1:
                    result = TV3.eInternalPlane1;
                    break;
                case TV6.eInternalPlane2:
                    result = TV3.eInternalPlane2;
                    break;
                case TV6.eInternalPlane3:
                    result = TV3.eInternalPlane3;
                    break;
                case TV6.eInternalPlane4:
                    result = TV3.eInternalPlane4;
                    break;
                case TV6.eDrillGuide:
                    result = TV3.eDrillGuide;
                    break;
                case TV6.eKeepOutLayer:
                    result = TV3.eKeepOutLayer;
                    break;
                case TV6.eMechanical1:
                    result = TV3.eMechanical1;
                    break;
                case TV6.eMechanical2:
                    result = TV3.eMechanical2;
                    break;
                case TV6.eMechanical3:
                    result = TV3.eMechanical3;
                    break;
                case TV6.eMechanical4:
                    result = TV3.eMechanical4;
                    break;
                case TV6.eDrillDrawing:
                    result = TV3.eDrillDrawing;
                    break;
                case TV6.eMultiLayer:
                    result = TV3.eMultiLayer;
                    break;
                case TV6.eConnectLayer:
                    result = TV3.eConnectLayer;
                    break;
                case TV6.eBackGroundLayer:
                    result = TV3.eBackGroundLayer;
                    break;
                case TV6.eDRCErrorLayer:
                    result = TV3.eDRCErrorLayer;
                    break;
                case TV6.eHighlightLayer:
                    result = TV3.eHighlightLayer;
                    break;
                case TV6.eGridColor1:
                    result = TV3.eGridColor1;
                    break;
                case TV6.eGridColor10:
                    result = TV3.eGridColor10;
                    break;
                case TV6.ePadHoleLayer:
                    result = TV3.ePadHoleLayer;
                    break;
                case TV6.eViaHoleLayer:
                    result = TV3.eViaHoleLayer;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Reverse of the forward plot-layer conversion. An unmatched TV6 plot layer returns
        /// ePlotLayer_None, the same value ePlotLayerNone maps to, so an unmapped input and an
        /// explicit none cannot be told apart afterwards.
        /// </summary>
        public static TV3P Convert_Version4PlotLayer_ToVersion3PlotLayer(TV6P aV4PlotLayer)
        {
            TV3P result = TV3P.ePlotLayer_None;
            switch (aV4PlotLayer)
            {
                case TV6P.ePlotLayerNone:
                    result = TV3P.ePlotLayer_None;
                    break;
                case TV6P.ePlotLayerTopLayer:
                    result = TV3P.ePlotLayer_TopLayer;
                    break;
                case TV6P.ePlotLayerMidLayer1:
                    result = TV3P.ePlotLayer_MidLayer1;
                    break;
                case TV6P.ePlotLayerMidLayer2:
                    result = TV3P.ePlotLayer_MidLayer2;
                    break;
                case TV6P.ePlotLayerMidLayer3:
                    result = TV3P.ePlotLayer_MidLayer3;
                    break;
                case TV6P.ePlotLayerMidLayer4:
                    result = TV3P.ePlotLayer_MidLayer4;
                    break;
                case TV6P.ePlotLayerMidLayer5:
                    result = TV3P.ePlotLayer_MidLayer5;
                    break;
                case TV6P.ePlotLayerMidLayer6:
                    result = TV3P.ePlotLayer_MidLayer6;
                    break;
                case TV6P.ePlotLayerMidLayer7:
                    result = TV3P.ePlotLayer_MidLayer7;
                    break;
                case TV6P.ePlotLayerMidLayer8:
                    result = TV3P.ePlotLayer_MidLayer8;
                    break;
                case TV6P.ePlotLayerMidLayer9:
                    result = TV3P.ePlotLayer_MidLayer9;
                    break;
                case TV6P.ePlotLayerMidLayer10:
                    result = TV3P.ePlotLayer_MidLayer10;
                    break;
                case TV6P.ePlotLayerMidLayer11:
                    result = TV3P.ePlotLayer_MidLayer11;
                    break;
                case TV6P.ePlotLayerMidLayer12:
                    result = TV3P.ePlotLayer_MidLayer12;
                    break;
                case TV6P.ePlotLayerMidLayer13:
                    result = TV3P.ePlotLayer_MidLayer13;
                    break;
                case TV6P.ePlotLayerMidLayer14:
                    result = TV3P.ePlotLayer_MidLayer14;
                    break;
                case TV6P.ePlotLayerBottomLayer:
                    result = TV3P.ePlotLayer_BottomLayer;
                    break;
                case TV6P.ePlotLayerTopOverlay:
                    result = TV3P.ePlotLayer_TopOverlay;
                    break;
                case TV6P.ePlotLayerBottomOverlay:
                    result = TV3P.ePlotLayer_BottomOverlay;
                    break;
                case TV6P.ePlotLayerTopPaste:
                    result = TV3P.ePlotLayer_TopPaste;
                    break;
                case TV6P.ePlotLayerBottomPaste:
                    result = TV3P.ePlotLayer_BottomPaste;
                    break;
                case TV6P.ePlotLayerTopSolder:
                    result = TV3P.ePlotLayer_TopSolder;
                    break;
                case TV6P.ePlotLayerBottomSolder:
                    result = TV3P.ePlotLayer_BottomSolder;
                    break;
                case TV6P.ePlotLayerInternalPlane1:
                    result = TV3P.ePlotLayer_InternalPlane1;
                    break;
                case TV6P.ePlotLayerInternalPlane2:
                    result = TV3P.ePlotLayer_InternalPlane2;
                    break;
                case TV6P.ePlotLayerInternalPlane3:
                    result = TV3P.ePlotLayer_InternalPlane3;
                    break;
                case TV6P.ePlotLayerInternalPlane4:
                    result = TV3P.ePlotLayer_InternalPlane4;
                    break;
                case TV6P.ePlotLayerDrillGuide:
                    result = TV3P.ePlotLayer_DrillGuide;
                    break;
                case TV6P.ePlotLayerKeepOutLayer:
                    result = TV3P.ePlotLayer_KeepOutLayer;
                    break;
                case TV6P.ePlotLayerMechanical1:
                    result = TV3P.ePlotLayer_Mechanical1;
                    break;
                case TV6P.ePlotLayerMechanical2:
                    result = TV3P.ePlotLayer_Mechanical2;
                    break;
                case TV6P.ePlotLayerMechanical3:
                    result = TV3P.ePlotLayer_Mechanical3;
                    break;
                case TV6P.ePlotLayerMechanical4:
                    result = TV3P.ePlotLayer_Mechanical4;
                    break;
                case TV6P.ePlotLayerMechanical5:
                    result = TV3P.ePlotLayer_Mechanical5;
                    break;
                case TV6P.ePlotLayerMechanical6:
                    result = TV3P.ePlotLayer_Mechanical6;
                    break;
                case TV6P.ePlotLayerMechanical15:
                    result = TV3P.ePlotLayer_Mechanical15;
                    break;
                case TV6P.ePlotLayerMechanical16:
                    result = TV3P.ePlotLayer_Mechanical16;
                    break;
                case TV6P.ePlotLayerDrillDrawing:
                    result = TV3P.ePlotLayer_DrillDrawing;
                    break;
                case TV6P.ePlotLayerMultiLayer:
                    result = TV3P.ePlotLayer_MultiLayer;
                    break;
                case TV6P.ePlotLayerConnectLayer:
                    result = TV3P.ePlotLayer_ConnectLayer;
                    break;
                case TV6P.ePlotLayerBackGroundLayer:
                    result = TV3P.ePlotLayer_BackGroundLayer;
                    break;
                case TV6P.ePlotLayerDRCErrorLayer:
                    result = TV3P.ePlotLayer_DRCErrorLayer;
                    break;
                case TV6P.ePlotLayerDrillPair1:
                    result = TV3P.ePlotLayer_DrillPair1;
                    break;
                case TV6P.ePlotLayerDrillPair2:
                    result = TV3P.ePlotLayer_DrillPair2;
                    break;
                case TV6P.ePlotLayerDrillPair3:
                    result = TV3P.ePlotLayer_DrillPair3;
                    break;
                case TV6P.ePlotLayerDrillPair4:
                    result = TV3P.ePlotLayer_DrillPair4;
                    break;
                case TV6P.ePlotLayerDrillPair5:
                    result = TV3P.ePlotLayer_DrillPair5;
                    break;
                case TV6P.ePlotLayerDrillPair6:
                    result = TV3P.ePlotLayer_DrillPair6;
                    break;
                case TV6P.ePlotLayerDrillPair7:
                    result = TV3P.ePlotLayer_DrillPair7;
                    break;
                case TV6P.ePlotLayerDrillPair8:
                    result = TV3P.ePlotLayer_DrillPair8;
                    break;
                // Here the names differ between the families, so these four cases must stay paired
                // with the four renamed cases in Convert_Version3PlotLayer_ToVersion4PlotLayer.
                case TV6P.ePlotLayerConnectionsLayer:
                    result = TV3P.ePlotLayer_Pad2net;
                    break;
                case TV6P.ePlotLayerAllPads:
                    result = TV3P.ePlotLayer_Pad2all;
                    break;
                case TV6P.ePlotLayerAllVias:
                    result = TV3P.ePlotLayer_ViaAll;
                    break;
                case TV6P.ePlotLayerViaHoles:
                    result = TV3P.ePlotLayer_ViaNone;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Parses an object name into a TObjectId using ordinal, case-insensitive comparison, so
        /// "ARC" and "arc" are treated alike but culture rules are not applied. Null or empty input
        /// returns eNoObject before the name table is read.
        /// </summary>
        public static RT_PCB.TObjectId StringToObjectId(string s)
        {
            RT_PCB.TObjectId result = RT_PCB.TObjectId.eNoObject;
            if (String.IsNullOrEmpty(s))
                return result;
            // Steps through every underlying value from eArcObject up to and including
            // eSplitPlaneObject and compares s with the cObjectIdStrings entry for that value. The
            // first equal entry is returned, so a table name always wins over the synonyms checked
            // after the loop.
            for (RT_PCB.TObjectId I = RT_PCB.TObjectId.eArcObject; I <= RT_PCB.TObjectId.eSplitPlaneObject; I++)
            {
                if (String.Equals(s, xPCBTypes.Consts.cObjectIdStrings[I], StringComparison.OrdinalIgnoreCase))
                    return I;
            }
            // synonyms
            if (String.Equals(s, "Room", StringComparison.OrdinalIgnoreCase))
                return RT_PCB.TObjectId.eRuleObject;
            if (String.Equals(s, "Polygon", StringComparison.OrdinalIgnoreCase))
                return RT_PCB.TObjectId.ePolyObject;
            if (String.Equals(s, "Board", StringComparison.OrdinalIgnoreCase))
                return RT_PCB.TObjectId.eBoardObject;
            // Reached only when neither the table nor the three synonyms "Room", "Polygon" and
            // "Board" match, giving the same eNoObject as an empty string.
            return result;
        }

        /// <summary>
        /// True when c is a whole multiple of grid. The sign of c does not matter, since -20 % 10
        /// is 0, and c = 0 is on every grid; a negative grid acts like its magnitude (25 % -5 is
        /// 0). A grid of 0 makes the int % operator throw DivideByZeroException.
        /// </summary>
        public static bool OnGrid(int c, int grid) => (c % grid) == 0;

        /// <summary>
        /// Every value other than eRoundedRectangular is returned as passed in, so applying the
        /// conversion twice gives the same result as applying it once.
        /// </summary>
        public static RT_PCB.TShape ConvertV66PadShapeToPadShape(RT_PCB.TShape aShape)
        {
            RT_PCB.TShape result = aShape;
            // Convert the V66 shape that's only used for pads to just a roundrectangle.
            if (result == RT_PCB.TShape.eRoundedRectangular)
                result = RT_PCB.TShape.eRounded;
            return result;
        }

        /// <summary>
        /// The 1.0 * makes the first argument a double, so overload resolution picks the double
        /// version; with four ints this method would be chosen again and call itself without end.
        /// Every int converts to double exactly, so the test loses nothing.
        /// </summary>
        public static bool RangesOverlap(int r1min, int r1max, int r2min, int r2max) => RangesOverlap(1.0 * r1min, r1max, r2min, r2max);

        /// <summary>
        /// Both ranges are closed at both ends and may be given in either order. Example: [0,5] and
        /// [5,10] share the point 5 and count as overlapping, [0,5] and [6,10] do not, and [10,0]
        /// is treated as [0,10]. Testing the ends of each range against the other also catches
        /// containment: for [0,10] and [3,4] no end of the first lies in the second, but 3 lies in
        /// the first.
        /// </summary>
        public static bool RangesOverlap(double r1min, double r1max, double r2min, double r2max)
        {
            // Ensure valid ranges
            EnsureOrder(ref r1min, ref r1max);
            EnsureOrder(ref r2min, ref r2max);

            // Since both ranges are now valid, check to see if any point
            // of one range is inside the other range
            return InRange(r1min, r2min, r2max) ||
                   InRange(r1max, r2min, r2max) ||
                   InRange(r2min, r1min, r1max) ||
                   InRange(r2max, r1min, r1max);
        }

        /// <summary>
        /// Exchanges a and b so that afterwards a &lt;= b; equal or already ordered pairs are left
        /// alone. Callers pass their own by-value parameters here, so the reordering never reaches
        /// the variables of whoever called them.
        /// </summary>
        private static void EnsureOrder(ref double a, ref double b)
        {
            if (a > b)
            {
                double temp = b;
                b = a;
                a = temp;
            }
        }

        /// <summary>
        /// Closed interval test with both bounds included; it assumes min &lt;= max, which
        /// RangesOverlap, its only caller, arranges with EnsureOrder first.
        /// </summary>
        private static bool InRange(double value, double min, double max)
        {
            return (value >= min) && (value <= max);
        }

        /// <summary>
        /// Copies the incoming r3min and r3max into doubles, runs the double overload and rounds
        /// both back. When the ranges do not overlap the double method leaves its outputs alone, so
        /// the caller's r3 values return unchanged. On overlap the bounds come from the original
        /// ints, so Round does not alter them.
        /// </summary>
        public static bool RangeIntersection(int r1min, int r1max, int r2min, int r2max, ref int r3min, ref int r3max)
        {
            double rr3min = r3min;
            double rr3max = r3max;
            bool Result = RangeIntersection(1.0 * r1min, r1max, r2min, r2max, ref rr3min, ref rr3max);
            r3min = Round(rr3min);
            r3max = Round(rr3max);
            return Result;
        }

        /// <summary>
        /// Orders both ranges with the long EnsureOrder defined at the end of the class and runs
        /// the overlap test in double. The clipping itself is done in long arithmetic. Example:
        /// [0,10] and [5,20] give true with [5,10], and touching [0,5] and [5,9] give [5,5].
        /// Disjoint ranges return false and leave r3min and r3max as they were.
        /// </summary>
        public static bool RangeIntersection(long r1min, long r1max, long r2min, long r2max, ref long r3min, ref long r3max)
        {
            // Ensure valid ranges
            EnsureOrder(ref r1min, ref r1max);
            EnsureOrder(ref r2min, ref r2max);

            bool result;
            // Ok, figure out if they intersect each other.
            if (RangesOverlap(1.0 * r1min, r1max, r2min, r2max))
            {
                result = true;
                r3min = r1min;
                r3max = r1max;
                // First clip the lower side to zero the overlapped portion is removed
                if (r3min < r2min)
                    r3min = r2min;
                // Second clip the upper side to zero the overlapped portion is removed
                if (r3max > r2max)
                    r3max = r2max;
            }
            else
                result = false;
            return result;
        }

        /// <summary>
        /// Starts the result at range 1 and clips it to range 2, giving [larger min, smaller max].
        /// Example with a reversed input: r1 = [10,2] becomes [2,10], and with r2 = [4,30] the
        /// result is [4,10]. As in the other overloads, r3min and r3max are written only when the
        /// method returns true.
        /// </summary>
        public static bool RangeIntersection(double r1min, double r1max, double r2min, double r2max, ref double r3min, ref double r3max)
        {
            // Ensure valid ranges
            EnsureOrder(ref r1min, ref r1max);
            EnsureOrder(ref r2min, ref r2max);

            bool result;
            // Ok, figure out if they intersect each other.
            if (RangesOverlap(1.0 * r1min, r1max, r2min, r2max))
            {
                result = true;
                r3min = r1min;
                r3max = r1max;
                // First clip the lower side to zero the overlaped portion is removed.
                if (r3min < r2min)
                    r3min = r2min;
                // Second clip the upper side to zero the overlaped portion is removed.
                if (r3max > r2max)
                    r3max = r2max;
            }
            else
                result = false;
            return result;
        }

        /// <summary>
        /// Merges two ranges only when they overlap or touch, giving [smaller min, larger max];
        /// [0,10] and [5,20] give [0,20]. For disjoint ranges such as [0,5] and [7,9] it returns
        /// false and leaves r3min and r3max untouched, because one range covering both would
        /// include the gap between them.
        /// </summary>
        public static bool RangeUnion(double r1min, double r1max, double r2min, double r2max, ref double r3min, ref double r3max)
        {
            // Ensure valid ranges
            EnsureOrder(ref r1min, ref r1max);
            EnsureOrder(ref r2min, ref r2max);

            bool result;
            // Ok, figure out if they intersect each other.
            if (RangesOverlap(1.0 * r1min, r1max, r2min, r2max))
            {
                result = true;
                r3min = r1min;
                r3max = r1max;
                // First unclip the lower side the overlaped portion is added.
                if (r3min > r2min)
                    r3min = r2min;
                // Second unclip the upper side the overlaped portion is added.
                if (r3max < r2max)
                    r3max = r2max;
            }
            else
                result = false;
            return result;
        }

        /// <summary>
        /// Same wrapper pattern as the int RangeIntersection: widen to double, call the double
        /// RangeUnion, and round back. When the ranges are disjoint the caller's r3 values return
        /// unchanged.
        /// </summary>
        public static bool RangeUnion(int r1min, int r1max, int r2min, int r2max, ref int r3min, ref int r3max)
        {
            double rr3min = r3min;
            double rr3max = r3max;
            bool Result = RangeUnion(1.0 * r1min, r1max, r2min, r2max, ref rr3min, ref rr3max);
            r3min = Round(rr3min);
            r3max = Round(rr3max);
            return Result;
        }

        /// <summary>
        /// Builds a new point wrapper with the given x and y.
        /// </summary>
        public static RT_PCB.TCoordPointWrapper CoordPoint(int x, int y) => new RT_PCB.TCoordPointWrapper() { x = x, y = y };

        /// <summary>
        /// Stores the corners exactly as given; unlike OrderPoints, nothing here swaps them into
        /// min/max order.
        /// </summary>
        public static RT_PCB.TCoordRectWrapper CoordRect(int x1, int y1, int x2, int y2) 
            => new RT_PCB.TCoordRectWrapper() { x1 = x1, y1 = y1, x2 = x2, y2 = y2 };

        /// <summary>
        /// Orders two points by x, and by y only when the x values tie. In the x swap the y values
        /// move with them, so each x stays paired with its own y. Example: (5,1),(2,7) becomes
        /// (2,7),(5,1), and (3,9),(3,4) becomes (3,4),(3,9). The tie check runs after the first
        /// swap, so it sees the x values already in order.
        /// </summary>
        public static void OrderPoints(ref int x1, ref int y1, ref int x2, ref int y2)
        {
            if (x1 > x2)
            {
                CoordSwap(ref x1, ref x2);
                CoordSwap(ref y1, ref y2);
            }
            if ((x1 == x2) && (y1 > y2))
                CoordSwap(ref y1, ref y2);
        }

        /// <summary>
        /// Exact equality on both coordinates, with no tolerance.
        /// </summary>
        public static bool IsEqualCoordPoints(RT_PCB.TCoordPointWrapper pt1, RT_PCB.TCoordPointWrapper pt2) => pt1.x == pt2.x && pt1.y == pt2.y;

        /// <summary>
        /// Reads the string as a bit mask: character position i stands for TSnappingEntity value i.
        /// A '1' sets that entity in a new, empty set, and any other character leaves it clear, so
        /// "101" sets entities 0 and 2. An empty string gives an empty set, and a null string
        /// throws NullReferenceException when Length is read.
        /// </summary>
        public static RT_PCB.TSnappingEntitySet SnappingEntityFromString(string aSetString)
        {
            RT_PCB.TSnappingEntity Snap;
            RT_PCB.TSnappingEntitySet Result = new RT_PCB.TSnappingEntitySet();
            int I = 1;
            int End = aSetString.Length;
            while (I <= End)
            {
                Snap = (RT_PCB.TSnappingEntity)(I - 1);
                if (aSetString[(I - 1)] == '1')
                    Result.Set(Snap);
                ++I;
            }
            return Result;
        }

        /// <summary>
        /// Display names for the three listed mask expansion modes; any other value returns an
        /// empty string.
        /// </summary>
        public static string MaskExpansionModeToString(RT_PCB.TMaskExpansionMode mode)
        {
            string result = String.Empty;
            switch (mode)
            {
                case RT_PCB.TMaskExpansionMode.eMaskExpansionMode_NoMask:
                    result = "None";
                    break;
                case RT_PCB.TMaskExpansionMode.eMaskExpansionMode_RuleBased:
                    result = "From Rule";
                    break;
                case RT_PCB.TMaskExpansionMode.eMaskExpansionMode_Manual:
                    result = "Manual";
                    break;
            }
            return result;
        }

        /// <summary>
        /// eTerminationNone is shown as "Unknown", while any unlisted value returns an empty
        /// string, so a caller can tell those two outcomes apart.
        /// </summary>
        public static string DieBondTypeToString(RT_PCB.TWirebondConnectStyle dieBondType)
        {
            string result = String.Empty;
            switch (dieBondType)
            {
                case RT_PCB.TWirebondConnectStyle.eTerminationBall:
                    result = "Ball";
                    break;
                case RT_PCB.TWirebondConnectStyle.eTerminationWedge:
                    result = "Wedge";
                    break;
                case RT_PCB.TWirebondConnectStyle.eTerminationNone:
                    result = "Unknown";
                    break;
            }
            return result;
        }

        /// <summary>
        /// True whenever the Pad_CustomShape feature flag is on, for any layer. Otherwise
        /// Pad_CustomPasteMask or Pad_CustomShape_Donut must be on and the layer must report itself
        /// as a solder or paste mask layer. For example, with only the donut flag set, a solder
        /// mask layer gives true and a layer for which both mask checks are false gives false. With
        /// none of the three flags set, the result is false.
        /// </summary>
        public static bool CustomShapeSupports(RT_PCB.TV7_LayerWrapper layer) => 
            Melnotro.Pcb.DataModel.ProductFeatures.PCB.Pad_CustomShape ||
            ((Melnotro.Pcb.DataModel.ProductFeatures.PCB.Pad_CustomPasteMask || Melnotro.Pcb.DataModel.ProductFeatures.PCB.Pad_CustomShape_Donut) &&
            (layer.IsSolderMaskLayer() || layer.IsPasteMaskLayer()));

        /// <summary>
        /// Long twin of the double EnsureOrder, used by the long RangeIntersection so the ranges
        /// are reordered without a round trip through double.
        /// </summary>
        private static void EnsureOrder(ref long x1, ref long x2)
        {
            if (x1 > x2)
            {
                long temp = x2;
                x2 = x1;
                x1 = temp;
            }
        }
    }
}
