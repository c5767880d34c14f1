/*
 * Maps each mechanical layer kind to a readable label used when values are turned into text for
 * comparison. The conversion is one switch expression with no state, so a single instance can
 * serve any number of calls, and the comparison context argument is ignored. The labels follow the
 * member names with the ml prefix removed and the words separated by spaces. As a result, the Top
 * and Bottom variants of a kind read alike apart from their last word, as in "Courtyard Top" and
 * "Courtyard Bottom".
 */
using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters
{
    /// <summary>
    /// A converter of values of type TMechanicalLayerKind
    /// </summary>
    internal class PcbMechLayerKindConverter : PcbValueConverter<RT_PCB.TMechanicalLayerKind>
    {
        /// <inheritdoc/>
        public override string ToString(RT_PCB.TMechanicalLayerKind value, IPcbComparisonContext context)
        {
            // Undefined is a listed member with its own label, which keeps it apart from
            // "Unknown", the fallback for any value that has no arm here. A few labels do not
            // split every word: mlVCut stays "VCut", while ml3DBodyTop reads "3D Body Top". A
            // layer kind with no arm gives "Unknown" and the switch never throws, so the only sign
            // of a missing arm is this text in the output. Any two unmapped kinds also produce the
            // same string, so they cannot be told apart by their labels.
            return value switch
            {
                RT_PCB.TMechanicalLayerKind.mlUndefined => "Undefined",
                RT_PCB.TMechanicalLayerKind.mlAssemblyTop => "Assembly Top",
                RT_PCB.TMechanicalLayerKind.mlAssemblyBottom => "Assembly Bottom",
                RT_PCB.TMechanicalLayerKind.mlAssemblyNotes => "Assembly Notes",
                RT_PCB.TMechanicalLayerKind.mlBoard => "Board",
                RT_PCB.TMechanicalLayerKind.mlCoatingTop => "Coating Top",
                RT_PCB.TMechanicalLayerKind.mlCoatingBottom => "Coating Bottom",
                RT_PCB.TMechanicalLayerKind.mlComponentCenterTop => "Component Center Top",
                RT_PCB.TMechanicalLayerKind.mlComponentCenterBottom => "Component Center Bottom",
                RT_PCB.TMechanicalLayerKind.mlComponentOutlineTop => "Component Outline Top",
                RT_PCB.TMechanicalLayerKind.mlComponentOutlineBottom => "Component Outline Bottom",
                RT_PCB.TMechanicalLayerKind.mlCourtyardTop => "Courtyard Top",
                RT_PCB.TMechanicalLayerKind.mlCourtyardBottom => "Courtyard Bottom",
                RT_PCB.TMechanicalLayerKind.mlDesignatorTop => "Designator Top",
                RT_PCB.TMechanicalLayerKind.mlDesignatorBottom => "Designator Bottom",
                RT_PCB.TMechanicalLayerKind.mlDimensions => "Dimensions",
                RT_PCB.TMechanicalLayerKind.mlDimensionsTop => "Dimensions Top",
                RT_PCB.TMechanicalLayerKind.mlDimensionsBottom => "Dimensions Bottom",
                RT_PCB.TMechanicalLayerKind.mlFabNotes => "Fab Notes",
                RT_PCB.TMechanicalLayerKind.mlGluePointsTop => "Glue Points Top",
                RT_PCB.TMechanicalLayerKind.mlGluePointsBottom => "Glue Points Bottom",
                RT_PCB.TMechanicalLayerKind.mlGoldPlatingTop => "Gold Plating Top",
                RT_PCB.TMechanicalLayerKind.mlGoldPlatingBottom => "Gold Plating Bottom",
                RT_PCB.TMechanicalLayerKind.mlValueTop => "Value Top",
                RT_PCB.TMechanicalLayerKind.mlValueBottom => "Value Bottom",
                RT_PCB.TMechanicalLayerKind.mlVCut => "VCut",
                RT_PCB.TMechanicalLayerKind.ml3DBodyTop => "3D Body Top",
                RT_PCB.TMechanicalLayerKind.ml3DBodyBottom => "3D Body Bottom",
                RT_PCB.TMechanicalLayerKind.mlRouteToolPath => "Route Tool Path",
                RT_PCB.TMechanicalLayerKind.mlSheet => "Sheet",
                RT_PCB.TMechanicalLayerKind.mlBoardShape => "Board Shape",
                RT_PCB.TMechanicalLayerKind.mlOverlayTop => "Overlay Top",
                RT_PCB.TMechanicalLayerKind.mlOverlayBottom => "Overlay Bottom",
                RT_PCB.TMechanicalLayerKind.mlSolderTop => "Solder Top",
                RT_PCB.TMechanicalLayerKind.mlSolderBottom => "Solder Bottom",
                RT_PCB.TMechanicalLayerKind.mlPasteTop => "Paste Top",
                RT_PCB.TMechanicalLayerKind.mlPasteBottom => "Paste Bottom",
                RT_PCB.TMechanicalLayerKind.mlTentingTop => "Tenting Top",
                RT_PCB.TMechanicalLayerKind.mlTentingBottom => "Tenting Bottom",
                RT_PCB.TMechanicalLayerKind.mlCoveringTop => "Covering Top",
                RT_PCB.TMechanicalLayerKind.mlCoveringBottom => "Covering Bottom",
                RT_PCB.TMechanicalLayerKind.mlPluggingTop => "Plugging Top",
                RT_PCB.TMechanicalLayerKind.mlPluggingBottom => "Plugging Bottom",
                RT_PCB.TMechanicalLayerKind.mlFilling => "Filling",
                RT_PCB.TMechanicalLayerKind.mlCapping => "Capping",
                RT_PCB.TMechanicalLayerKind.mlDiePadsTop => "Die Pads Top",
                RT_PCB.TMechanicalLayerKind.mlDiePadsBottom => "Die Pads Bottom",
                RT_PCB.TMechanicalLayerKind.mlWirebondingTop => "Wirebonding Top",
                RT_PCB.TMechanicalLayerKind.mlWirebondingBottom => "Wirebonding Bottom",
                _ => "Unknown",
            };
        }
    }
}
