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
            // Maps a mechanical layer pair kind to its label. The pair kinds are the side-neutral
            // counterparts of the top and bottom layer kinds, so there is no Top or Bottom suffix.
            // "GluePoints" and "GoldPlating" keep no space while the other labels are spaced, so
            // the labels are not uniform. Unlisted values show as "Unknown".
            return value switch
            {
                RT_PCB.TMechanicalLayerPairKind.eMechanicalLayerPair_Undefined => "Undefined",
                RT_PCB.TMechanicalLayerPairKind.eMechanicalLayerPair_Assembly => "Assembly",
                RT_PCB.TMechanicalLayerPairKind.eMechanicalLayerPair_Coating => "Coating",
                RT_PCB.TMechanicalLayerPairKind.eMechanicalLayerPair_ComponentCenter => "Component Center",
                RT_PCB.TMechanicalLayerPairKind.eMechanicalLayerPair_ComponentOutline => "Component Outline",
                RT_PCB.TMechanicalLayerPairKind.eMechanicalLayerPair_Courtyard => "Courtyard",
                RT_PCB.TMechanicalLayerPairKind.eMechanicalLayerPair_Designator => "Designator",
                RT_PCB.TMechanicalLayerPairKind.eMechanicalLayerPair_Dimensions => "Dimensions",
                RT_PCB.TMechanicalLayerPairKind.eMechanicalLayerPair_GluePoints => "GluePoints",
                RT_PCB.TMechanicalLayerPairKind.eMechanicalLayerPair_GoldPlating => "GoldPlating",
                RT_PCB.TMechanicalLayerPairKind.eMechanicalLayerPair_Value => "Value",
                RT_PCB.TMechanicalLayerPairKind.eMechanicalLayerPair_3DBody => "3D Body",
                RT_PCB.TMechanicalLayerPairKind.eMechanicalLayerPair_Overlay => "Overlay",
                RT_PCB.TMechanicalLayerPairKind.eMechanicalLayerPair_Solder => "Solder",
                RT_PCB.TMechanicalLayerPairKind.eMechanicalLayerPair_Paste => "Paste",
                RT_PCB.TMechanicalLayerPairKind.eMechanicalLayerPair_Tenting => "Tenting",
                RT_PCB.TMechanicalLayerPairKind.eMechanicalLayerPair_Covering => "Covering",
                RT_PCB.TMechanicalLayerPairKind.eMechanicalLayerPair_Plugging => "Plugging",
                _ => "Unknown",
            };
        }
    }
}
