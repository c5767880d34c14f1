using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.DataModel.Common
{
    /// <summary>
    /// Fields the contour maker, the via and the PCB tools read from objects: an arc's geometry, a
    /// component's place, pattern and designator, a pad's place, name, hole and masks and its thermal
    /// relief as the rules give it, a text's size and string, a track's width, a via's size, hole and
    /// plane clearance and whether it is blind, a primitive's side and index.
    /// </summary>
    public static class GetField
    {
        public static double GetArcAngle1(Arc aArc) => aArc.Angle1;
        public static double GetArcAngle2(Arc aArc) => aArc.Angle2;
        public static int GetArcLineWidth(Arc aArc) => aArc.LineWidth;
        public static int GetArcRadius(Arc aArc) => aArc.Radius;

        public static Text GetComponentDesig(Comp aComponent) => aComponent.Name;
        public static string GetComponentPattern(Comp aComponent) => aComponent.Pattern;
        public static double GetComponentRotation(Comp aComponent) => aComponent.Rotation;
        public static int GetComponentX(Comp aComponent) => aComponent.x;
        public static int GetComponentY(Comp aComponent) => aComponent.y;

        public static int GetPadX(Pad aPad) => aPad.x;
        public static int GetPadY(Pad aPad) => aPad.y;
        public static string GetPadName(Pad aPad) => aPad.Name;
        public static int GetPadHoleSize(Pad aPad) => aPad.HoleSize;
        public static bool PadIsPlated(Pad aPad) => aPad.Plated;
        public static bool PadHasSlotHole(Pad aPad) => aPad.HoleType == RT_PCB.TExtendedHoleType.eSlotHole;
        public static bool PadHasSquareHole(Pad aPad) => aPad.HoleType == RT_PCB.TExtendedHoleType.eSquareHole;
        public static int GetPadPasteMaskExpansion(Pad aPad) => aPad.PasteMaskExpansion;
        public static int GetPadSolderMaskExpansion(Pad aPad) => aPad.SolderMaskExpansion;
        public static int GetPadPwrGndExpansion(Pad aPad) => aPad.GetState_Calculated_PowerPlaneClearance();

        public static int GetTextHeight(Text aText) => aText.Size;
        public static int GetTextWidth(Text aText) => aText.Width;
        public static string GetTextString(Text aText) => aText.GetState_String();

        public static int GetTrackWidth(Track aTrack) => (int)aTrack.Width;

        public static int GetViaSize(Via aVia) => aVia.Size;
        public static int GetViaHoleSize(Via aVia) => aVia.HoleSize;
        public static int GetViaPwrGndExpansion(Via aVia) => aVia.GetState_Calculated_PowerPlaneClearance();

        /// <summary>
        /// The side a primitive is on: its layer's partition.
        /// </summary>
        public static RT_PCB.TLayerPartition GetPrimLayer(Primitive aPrimitive) => aPrimitive.Layer.LayerPartition();

        public static ushort GetIndex(Primitive aPrimitive) => aPrimitive.vIndex;
        public static void SetIndex(Primitive aPrimitive, ushort aIndex) => aPrimitive.vIndex = aIndex;

        public static int GetPadReliefAirGap(Pad aPad) => aPad.GetState_Calculated_ReliefAirGap();

        public static int GetPadReliefConductorWidth(Pad aPad) => aPad.GetState_Calculated_ReliefConductorWidth();

        public static int GetPadReliefEntries(Pad aPad) => aPad.GetState_Calculated_ReliefEntries();

        /// <summary>
        /// A blind via runs from an outer signal layer to an inner one.
        /// </summary>
        public static bool GetViaIsBlind(Via aVia)
        {
            if (!aVia.IsBlindOrBuried())
                return false;
            var low = aVia.vLowLayer;
            var high = aVia.vHighLayer;
            return low.IsTopLayer() || low.IsBottomLayer() || high.IsTopLayer() || high.IsBottomLayer();
        }
    }
}
