/*
 * Maps a mechanical layer pair kind to a display label; it keeps no state and does not read the
 * comparison context.
 */
using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters
{
    /// <summary>
    /// A converter of values of type TMechanicalLayerPairKind
    /// </summary>
    internal class PcbMechLayerPairKindConverter : PcbValueConverter<RT_PCB.TMechanicalLayerPairKind>
    {
        /// <inheritdoc/>
        public override string ToString(RT_PCB.TMechanicalLayerPairKind value, IPcbComparisonContext context)
        {
            // Most labels space the words of the member name, but mlpGluePoints and mlpGoldPlating
            // print as "GluePoints" and "GoldPlating" with no space. The single-layer kind
            // converter instead writes "Glue Points Top" and "Gold Plating Top". Text matching
            // across the two converters therefore has to allow for the difference. Undefined has
            // its own label, and any value with no arm returns "Unknown".
            return value switch
            {
                RT_PCB.TMechanicalLayerPairKind.mlpUndefined => "Undefined",
                RT_PCB.TMechanicalLayerPairKind.mlpAssembly => "Assembly",
                RT_PCB.TMechanicalLayerPairKind.mlpCoating => "Coating",
                RT_PCB.TMechanicalLayerPairKind.mlpComponentCenter => "Component Center",
                RT_PCB.TMechanicalLayerPairKind.mlpComponentOutline => "Component Outline",
                RT_PCB.TMechanicalLayerPairKind.mlpCourtyard => "Courtyard",
                RT_PCB.TMechanicalLayerPairKind.mlpDesignator => "Designator",
                RT_PCB.TMechanicalLayerPairKind.mlpDimensions => "Dimensions",
                RT_PCB.TMechanicalLayerPairKind.mlpGluePoints => "GluePoints",
                RT_PCB.TMechanicalLayerPairKind.mlpGoldPlating => "GoldPlating",
                RT_PCB.TMechanicalLayerPairKind.mlpValue => "Value",
                RT_PCB.TMechanicalLayerPairKind.mlp3DBody => "3D Body",
                RT_PCB.TMechanicalLayerPairKind.mlpOverlay => "Overlay",
                RT_PCB.TMechanicalLayerPairKind.mlpSolder => "Solder",
                RT_PCB.TMechanicalLayerPairKind.mlpPaste => "Paste",
                RT_PCB.TMechanicalLayerPairKind.mlpTenting => "Tenting",
                RT_PCB.TMechanicalLayerPairKind.mlpCovering => "Covering",
                RT_PCB.TMechanicalLayerPairKind.mlpPlugging => "Plugging",
                _ => "Unknown",
            };
        }
    }
}
