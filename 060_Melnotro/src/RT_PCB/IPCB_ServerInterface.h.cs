/*
 * Holds two helpers: one turns a layer partition into a short display name, and one tests whether
 * an integer is odd. The name mapping is a single switch over the partition values, with a
 * fallback string for anything not listed. The helpers share no state.
 */
namespace RT_PCB
{
    internal static class h
    {
        /// <summary>
        /// Looks up the short name with a switch, where each case overwrites the default. For
        /// example, eV7_TopOverlay gives "TopOverlay".
        /// </summary>
        public static string LayerPartitionToConciseString(TLayerPartition l)
        {
            // Any partition without a case below, including values added to the enum later, comes
            // back as "NoLayer".
            string result = "NoLayer";
            switch (l)
            {
                case TLayerPartition.eV7_TopLayer:
                    result = "TopLayer";
                    break;
                // Group partitions map to singular or shortened words: eMidLayers gives
                // "MidLayer", not the enum wording.
                case TLayerPartition.eMidLayers:
                    result = "MidLayer";
                    break;
                case TLayerPartition.eV7_BottomLayer:
                    result = "BottomLayer";
                    break;
                case TLayerPartition.eV7_TopOverlay:
                    result = "TopOverlay";
                    break;
                case TLayerPartition.eV7_BottomOverlay:
                    result = "BottomOverlay";
                    break;
                case TLayerPartition.eV7_TopPaste:
                    result = "TopPaste";
                    break;
                case TLayerPartition.eV7_BottomPaste:
                    result = "BottomPaste";
                    break;
                case TLayerPartition.eV7_TopSolder:
                    result = "TopSolder";
                    break;
                case TLayerPartition.eV7_BottomSolder:
                    result = "BottomSolder";
                    break;
                // The plane group drops "Layers", so eInternalPlaneLayers gives "InternalPlane",
                // and eMechanicalLayers below gives just "Mechanical".
                case TLayerPartition.eInternalPlaneLayers:
                    result = "InternalPlane";
                    break;
                case TLayerPartition.eV7_DrillGuide:
                    result = "DrillGuide";
                    break;
                case TLayerPartition.eV7_KeepOutLayer:
                    result = "KeepOutLayer";
                    break;
                case TLayerPartition.eMechanicalLayers:
                    result = "Mechanical";
                    break;
                case TLayerPartition.eV7_DrillDrawing:
                    result = "DrillDrawing";
                    break;
                case TLayerPartition.eV7_MultiLayer:
                    result = "MultiLayer";
                    break;
                case TLayerPartition.eV7_ConnectLayer:
                    result = "ConnectLayer";
                    break;
                case TLayerPartition.eV7_BackGroundLayer:
                    result = "BackGroundLayer";
                    break;
                case TLayerPartition.eV7_DRCErrorLayer:
                    result = "DRCErrorLayer";
                    break;
                case TLayerPartition.eV7_DRCDetailLayer:
                    result = "DRCDetailLayer";
                    break;
                case TLayerPartition.eV7_HighlightLayer:
                    result = "HighlightLayer";
                    break;
                case TLayerPartition.eV7_GridColor1:
                    result = "GridColor1";
                    break;
                case TLayerPartition.eV7_GridColor10:
                    result = "GridColor10";
                    break;
                case TLayerPartition.eV7_PadHoleLayer:
                    result = "PadHoleLayer";
                    break;
                case TLayerPartition.eV7_ViaHoleLayer:
                    result = "ViaHoleLayer";
                    break;
                // The pad master plot partitions drop "Plot": eV7_TopPadMasterPlot gives
                // "TopPadMaster".
                case TLayerPartition.eV7_TopPadMasterPlot:
                    result = "TopPadMaster";
                    break;
                case TLayerPartition.eV7_BottomPadMasterPlot:
                    result = "BottomPadMaster";
                    break;
                // The mid dielectric group is named "DielectricLayer", without "Mid".
                case TLayerPartition.eMidDielectricLayers:
                    result = "DielectricLayer";
                    break;
                // The coverlay outline groups keep "Outline" and change "Layers" to "Layer":
                // eTopCoverlayOutlineLayers gives "TopCoverlayOutlineLayer".
                case TLayerPartition.eTopCoverlayOutlineLayers:
                    result = "TopCoverlayOutlineLayer";
                    break;
                case TLayerPartition.eBottomCoverlayOutlineLayers:
                    result = "BottomCoverlayOutlineLayer";
                    break;
            }

            return result;
        }

        /// <summary>
        /// Tests the lowest bit, so negative values work too: 5 gives 5 &amp; 1 = 1, which is true,
        /// and -3 in two's complement also has its low bit set, so it is odd as well.
        /// </summary>
        public static bool Odd(int value)
        {
            return (value & 1) != 0;
        }
    }
}
