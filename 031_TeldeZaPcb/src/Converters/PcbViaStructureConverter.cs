/*
 * Describes a via's structure as one line of text: its type label, then each feature with its
 * type, side and material. The three private helpers map the structure type, feature type and
 * feature side enums to words. ToString walks the features in index order and joins every piece
 * with spaces. ToMetadata returns the structure's own serialized form, or null when there is no
 * structure.
 */
using TeldeZa.Pcb.Context;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TeldeZa.Pcb.Converters;

/// <summary>
/// Converts via structure to string.
/// </summary>
internal class PcbViaStructureConverter : PcbValueConverter<RT_PCB.IPCB_ViaStructure>
{
    /// <summary>
    /// Labels pair the type code with the processes it includes, as in "Type1a - Tenting".
    /// eViaStructureType_None gives "None", which is also used for a missing structure.
    /// </summary>
    private string ViaStructureTypeToString(RT_PCB.TViaStructureType value)
    {
        return value switch
        {
            RT_PCB.TViaStructureType.eViaStructureType_None => "None",
            RT_PCB.TViaStructureType.eViaStructureType_1A_Tenting => "Type1a - Tenting",
            RT_PCB.TViaStructureType.eViaStructureType_1B_Tenting => "Type1b - Tenting",
            RT_PCB.TViaStructureType.eViaStructureType_2A_TentingAndCovering => "Type2a - Tenting & Covering",
            RT_PCB.TViaStructureType.eViaStructureType_2B_TentingAndCovering => "Type2b - Tenting & Covering",
            RT_PCB.TViaStructureType.eViaStructureType_3A_Plugging => "Type3a - Plugging",
            RT_PCB.TViaStructureType.eViaStructureType_3B_Plugging => "Type3b - Plugging",
            RT_PCB.TViaStructureType.eViaStructureType_4A_PluggingAndCovering => "Type4a - Plugging & Covering",
            RT_PCB.TViaStructureType.eViaStructureType_4B_PluggingAndCovering => "Type4b - Plugging & Covering",
            RT_PCB.TViaStructureType.eViaStructureType_5_Filling => "Type5 - Filling",
            RT_PCB.TViaStructureType.eViaStructureType_6A_FillingAndCovering => "Type6a - Filling & Covering",
            RT_PCB.TViaStructureType.eViaStructureType_6B_FillingAndCovering => "Type6b - Filling & Covering",
            RT_PCB.TViaStructureType.eViaStructureType_7_FillingAndCapping => "Type7 - Filling & Capping",
            _ => "Unknown"
        };
    }

    /// <summary>
    /// The feature type names only the process; the side is added as a separate word.
    /// </summary>
    private string ViaStructureFeatureTypeToString(RT_PCB.TViaStructureFeatureType value)
    {
        return value switch
        {
            RT_PCB.TViaStructureFeatureType.eViaStructureFeatureType_Capping => "Capping",
            RT_PCB.TViaStructureFeatureType.eViaStructureFeatureType_Covering => "Covering",
            RT_PCB.TViaStructureFeatureType.eViaStructureFeatureType_Filling => "Filling",
            RT_PCB.TViaStructureFeatureType.eViaStructureFeatureType_Plugging => "Plugging",
            RT_PCB.TViaStructureFeatureType.eViaStructureFeatureType_Tenting => "Tenting",
            _ => "Unknown"
        };
    }

    /// <summary>
    /// Any side other than top, bottom or both gives "Unknown".
    /// </summary>
    private string ViaStructureFeatureSideToString(RT_PCB.TViaStructureFeatureSide value)
    {
        return value switch
        {
            RT_PCB.TViaStructureFeatureSide.eViaStructureFeatureSide_Top => "Top",
            RT_PCB.TViaStructureFeatureSide.eViaStructureFeatureSide_Bottom => "Bottom",
            RT_PCB.TViaStructureFeatureSide.eViaStructureFeatureSide_Both => "Both",
            _ => "Unknown"
        };
    }

    /// <summary>
    /// Converts the value.
    /// </summary>
    public override string ToString(RT_PCB.IPCB_ViaStructure? viaStructure, IPcbComparisonContext context)
    {
        // A null structure gives "None" without the colon added for a present structure. So a
        // present structure of type None reads "None:".
        if (viaStructure == null)
        {
            return ViaStructureTypeToString(RT_PCB.TViaStructureType.eViaStructureType_None);
        }
        List<string> res = new List<string>();

        var structureType = viaStructure.GetState_StructureType();
        // The colon separates the type from the feature list. With zero features the result is
        // only the type and colon, for example "Type5 - Filling:".
        res.Add(ViaStructureTypeToString(structureType) + ":");

        var featuresCount = viaStructure.GetState_FeaturesCount();
        // Features are read by index from 0 to count minus 1, so their order in the text follows
        // the structure's own order.
        for (int i = 0; i < featuresCount; i++)
        {
            var feature = viaStructure.GetState_Feature(i);
            res.Add(ViaStructureFeatureTypeToString(feature.GetState_FeatureType()));
            res.Add(ViaStructureFeatureSideToString(feature.GetState_Side()));
            // The semicolon closes each feature. For example, one tenting feature on top with
            // material M gives "Type1a - Tenting: Tenting Top M;". A null material concatenates as
            // empty, leaving just ";".
            res.Add(feature.GetState_Material() + ";");
        }

        return string.Join(" ", res);
    }

    /// <summary>
    /// The null-conditional call gives null for a null structure; otherwise it returns the result
    /// of the structure's Serialize.
    /// </summary>
    public string? ToMetadata(RT_PCB.IPCB_ViaStructure? viaStructure) => viaStructure?.Serialize();
}
