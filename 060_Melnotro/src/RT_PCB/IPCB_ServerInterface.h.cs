namespace RT_PCB
{
    /// <summary>
    /// Class named h; only two static helpers are shown, a layer partition name mapper and a parity
    /// test.
    /// </summary>
    internal static class h
    {
        /// <summary>
        /// Maps a layer partition to its short layer name. Any partition not listed, including
        /// values added to the enum later, falls through to "NoLayer", so new partitions must be
        /// added here to get a name.
        /// </summary>
        public static string LayerPartitionToConciseString(TLayerPartition l)
        {
            string result = "NoLayer";
            switch (l)
            {
                case TLayerPartition.ePartition_Top:
                    result = "TopLayer";
                    break;
                case TLayerPartition.ePartition_Mid:
                    result = "MidLayer";
                    break;
                case TLayerPartition.ePartition_Bottom:
                    result = "BottomLayer";
                    break;
                case TLayerPartition.ePartition_TopOverlay:
                    result = "TopOverlay";
                    break;
                case TLayerPartition.ePartition_BottomOverlay:
                    result = "BottomOverlay";
                    break;
                case TLayerPartition.ePartition_TopPaste:
                    result = "TopPaste";
                    break;
                case TLayerPartition.ePartition_BottomPaste:
                    result = "BottomPaste";
                    break;
                case TLayerPartition.ePartition_TopSolder:
                    result = "TopSolder";
                    break;
                case TLayerPartition.ePartition_BottomSolder:
                    result = "BottomSolder";
                    break;
                case TLayerPartition.ePartition_InternalPlane:
                    result = "InternalPlane";
                    break;
                case TLayerPartition.ePartition_DrillGuide:
                    result = "DrillGuide";
                    break;
                case TLayerPartition.ePartition_KeepOut:
                    result = "KeepOutLayer";
                    break;
                case TLayerPartition.ePartition_Mechanical:
                    result = "Mechanical";
                    break;
                case TLayerPartition.ePartition_DrillDrawing:
                    result = "DrillDrawing";
                    break;
                case TLayerPartition.ePartition_MultiLayer:
                    result = "MultiLayer";
                    break;
                case TLayerPartition.ePartition_Connect:
                    result = "ConnectLayer";
                    break;
                case TLayerPartition.ePartition_Background:
                    // The capital G in "BackGroundLayer" is kept as written; callers may compare
                    // against this exact string.
                    result = "BackGroundLayer";
                    break;
                case TLayerPartition.ePartition_DRCError:
                    result = "DRCErrorLayer";
                    break;
                case TLayerPartition.ePartition_DRCDetail:
                    result = "DRCDetailLayer";
                    break;
                case TLayerPartition.ePartition_Highlight:
                    result = "HighlightLayer";
                    break;
                // Only Grid1 and Grid10 have names; they map to grid colour names rather than
                // layer names.
                case TLayerPartition.ePartition_Grid1:
                    result = "GridColor1";
                    break;
                case TLayerPartition.ePartition_Grid10:
                    result = "GridColor10";
                    break;
                case TLayerPartition.ePartition_PadHole:
                    result = "PadHoleLayer";
                    break;
                case TLayerPartition.ePartition_ViaHole:
                    result = "ViaHoleLayer";
                    break;
                case TLayerPartition.ePartition_TopPadMaster:
                    result = "TopPadMaster";
                    break;
                case TLayerPartition.ePartition_BottomPadMaster:
                    result = "BottomPadMaster";
                    break;
                case TLayerPartition.ePartition_Dielectric:
                    result = "DielectricLayer";
                    break;
                case TLayerPartition.ePartition_TopCoverlayOutline:
                    result = "TopCoverlayOutlineLayer";
                    break;
                case TLayerPartition.ePartition_BottomCoverlayOutline:
                    result = "BottomCoverlayOutlineLayer";
                    break;
            }

            return result;
        }

        /// <summary>
        /// Tests the lowest bit, so negative odd values also count as odd: Odd(-3) is true, Odd(0)
        /// is false.
        /// </summary>
        public static bool Odd(int value)
        {
            return (value & 1) != 0;
        }
    }
}
