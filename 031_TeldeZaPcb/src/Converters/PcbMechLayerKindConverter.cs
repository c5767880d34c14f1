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
            // Maps every mechanical layer kind to a spaced, readable label for the comparison
            // view. Top and bottom variants of a kind get separate labels so that a layer moving
            // sides shows as a change. The labels are compared as text, so renaming one makes
            // every design that uses that kind report a difference against results made earlier.
            // Enum values without an entry, such as kinds added to the enum later, fall through to
            // "Unknown" instead of throwing, so a new kind must be added here to get a readable
            // label. Note that "VCut" keeps no space, unlike the other multi-word labels, and the
            // pair converter uses its own label set.
            return value switch
            {
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_Undefined => "Undefined",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_AssemblyTop => "Assembly Top",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_AssemblyBottom => "Assembly Bottom",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_AssemblyNotes => "Assembly Notes",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_Board => "Board",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_CoatingTop => "Coating Top",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_CoatingBottom => "Coating Bottom",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_ComponentCenterTop => "Component Center Top",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_ComponentCenterBottom => "Component Center Bottom",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_ComponentOutlineTop => "Component Outline Top",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_ComponentOutlineBottom => "Component Outline Bottom",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_CourtyardTop => "Courtyard Top",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_CourtyardBottom => "Courtyard Bottom",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_DesignatorTop => "Designator Top",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_DesignatorBottom => "Designator Bottom",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_Dimensions => "Dimensions",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_DimensionsTop => "Dimensions Top",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_DimensionsBottom => "Dimensions Bottom",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_FabNotes => "Fab Notes",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_GluePointsTop => "Glue Points Top",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_GluePointsBottom => "Glue Points Bottom",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_GoldPlatingTop => "Gold Plating Top",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_GoldPlatingBottom => "Gold Plating Bottom",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_ValueTop => "Value Top",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_ValueBottom => "Value Bottom",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_VCut => "VCut",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_3DBodyTop => "3D Body Top",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_3DBodyBottom => "3D Body Bottom",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_RouteToolPath => "Route Tool Path",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_Sheet => "Sheet",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_BoardShape => "Board Shape",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_OverlayTop => "Overlay Top",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_OverlayBottom => "Overlay Bottom",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_SolderTop => "Solder Top",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_SolderBottom => "Solder Bottom",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_PasteTop => "Paste Top",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_PasteBottom => "Paste Bottom",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_TentingTop => "Tenting Top",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_TentingBottom => "Tenting Bottom",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_CoveringTop => "Covering Top",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_CoveringBottom => "Covering Bottom",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_PluggingTop => "Plugging Top",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_PluggingBottom => "Plugging Bottom",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_Filling => "Filling",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_Capping => "Capping",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_DiePadsTop => "Die Pads Top",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_DiePadsBottom => "Die Pads Bottom",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_WirebondingTop => "Wirebonding Top",
                RT_PCB.TMechanicalLayerKind.eMechanicalLayer_WirebondingBottom => "Wirebonding Bottom",
                _ => "Unknown",
            };
        }
    }
}
