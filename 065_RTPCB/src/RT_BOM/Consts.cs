/*
 * Holds BOM parameter constants: the ID treated as the last parameter, and a fixed table that maps
 * each default BOM item parameter ID to the name shown for it. The table is filled into a
 * Dictionary once, during type initialization, wrapped in a ReadOnlyDictionary, and exposed as
 * IReadOnlyDictionary. It has 52 entries, and all of their names are distinct, so a scan of the
 * values for a name finds at most one ID. No reverse index exists, so going from a name back to
 * its ID means scanning the entries. Many names differ from their enum names:
 * eParameter_PhysicalDesignator maps to "Designator", eParameter_LibraryReference to "LibRef",
 * eParameter_OwnerDocumentPath to "Document", and eParameter_None to "No Parameter".
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace RT_BOM
{
    /// <summary>
    /// The class has no instance members, so creating an instance gives access to nothing. A const
    /// value is fixed at build time, so reading cLastParameterID does not run the static
    /// initializer. The first use of cDefaultParametersByID does run it.
    /// </summary>
    public class Consts
    {
        /// <summary>
        /// As a const, this value is copied into calling code at build time, so other assemblies
        /// see a change here only after they are rebuilt. What counts as "last" depends on the
        /// declared order of TDefaultParameterID, not on the order of entries in the table below.
        /// Each location ID comes as a Mil and mm pair whose names carry the matching "(Mil)" or
        /// "(mm)" suffix, so a caller picks the ID for the unit it wants.
        /// </summary>
        public const TDefaultParameterID cLastParameterID = TDefaultParameterID.eParameter_Fitted;

        #region Default BOM item Parameters

        /// <summary>
        /// The collection initializer calls Add, so a duplicate ID throws while the type
        /// initializes, and then no member of Consts can be used. The read-only wrapper blocks
        /// edits through this field. Indexing an ID with no entry throws KeyNotFoundException, so
        /// use TryGetValue when an ID may be missing. Names are display text, not enum names:
        /// eParameter_SubPartCount maps to "Sub-Parts" and eParameter_None holds a space, so neither can be
        /// derived from the other.
        /// </summary>
        public static readonly IReadOnlyDictionary<TDefaultParameterID, string> cDefaultParametersByID = new ReadOnlyDictionary<TDefaultParameterID, string>(new Dictionary<TDefaultParameterID, string>()
        {
            {TDefaultParameterID.eParameter_LogicalDesignator, "LogicalDesignator"},
            { TDefaultParameterID.eParameter_PhysicalDesignator, "Designator" },
            { TDefaultParameterID.eParameter_Comment, "Comment" },
            { TDefaultParameterID.eParameter_PhysicalPath, "PhysicalPath" },
            { TDefaultParameterID.eParameter_UniqueIdName, "UniqueIdName" },
            { TDefaultParameterID.eParameter_UniqueIdPath, "UniqueIdPath" },
            { TDefaultParameterID.eParameter_SourceUniqueId, "SourceUniqueId" },
            { TDefaultParameterID.eParameter_SourceHierarchicalPath, "SourceHierarchicalPath" },
            { TDefaultParameterID.eParameter_SourceDesignator, "SourceDesignator" },
            { TDefaultParameterID.eParameter_PartType, "PartType" },
            { TDefaultParameterID.eParameter_LibraryReference, "LibRef" },
            { TDefaultParameterID.eParameter_DesignItemId, "DesignItemId" },
            { TDefaultParameterID.eParameter_SourceLibraryName, "SourceLibraryName" },
            { TDefaultParameterID.eParameter_Description, "Description" },
            { TDefaultParameterID.eParameter_OwnerDocumentPath, "Document" },
            { TDefaultParameterID.eParameter_OwnerProjectPath, "Project" },
            { TDefaultParameterID.eParameter_Title, "Title" },
            { TDefaultParameterID.eParameter_CurrentVariant, "Variant" },
            { TDefaultParameterID.eParameter_Footprint, "Footprint" },
            { TDefaultParameterID.eParameter_SimModel, "SimModel" },
            { TDefaultParameterID.eParameter_DesignatorX_Mil, "Designator-X(Mil)" },
            { TDefaultParameterID.eParameter_DesignatorY_Mil, "Designator-Y(Mil)" },
            { TDefaultParameterID.eParameter_DesignatorX_mm, "Designator-X(mm)" },
            { TDefaultParameterID.eParameter_DesignatorY_mm, "Designator-Y(mm)" },
            { TDefaultParameterID.eParameter_ReferenceLocationX_Mil, "Ref-X(Mil)" },
            { TDefaultParameterID.eParameter_ReferenceLocationY_Mil, "Ref-Y(Mil)" },
            { TDefaultParameterID.eParameter_ReferenceLocationX_mm, "Ref-X(mm)" },
            { TDefaultParameterID.eParameter_ReferenceLocationY_mm, "Ref-Y(mm)" },
            { TDefaultParameterID.eParameter_CenterLocationX_Mil, "Center-X(Mil)" },
            { TDefaultParameterID.eParameter_CenterLocationY_Mil, "Center-Y(Mil)" },
            { TDefaultParameterID.eParameter_CenterLocationX_mm, "Center-X(mm)" },
            { TDefaultParameterID.eParameter_CenterLocationY_mm, "Center-Y(mm)" },
            { TDefaultParameterID.eParameter_FirstPadLocationX_Mil, "Pad-X(Mil)" },
            { TDefaultParameterID.eParameter_FirstPadLocationY_Mil, "Pad-Y(Mil)" },
            { TDefaultParameterID.eParameter_FirstPadLocationX_mm, "Pad-X(mm)" },
            { TDefaultParameterID.eParameter_FirstPadLocationY_mm, "Pad-Y(mm)" },
            { TDefaultParameterID.eParameter_Index, "Index" },
            { TDefaultParameterID.eParameter_SubPartCount, "Sub-Parts" },
            { TDefaultParameterID.eParameter_PinCount, "Pins" },
            { TDefaultParameterID.eParameter_ModelCount, "Models" },
            { TDefaultParameterID.eParameter_ComponentKind, "ComponentKind" },
            { TDefaultParameterID.eParameter_Quantity, "Quantity" },
            { TDefaultParameterID.eParameter_Layer, "Layer" },
            { TDefaultParameterID.eParameter_Rotation, "Rotation" },
            { TDefaultParameterID.eParameter_Height_Mil, "Height(Mil)" },
            { TDefaultParameterID.eParameter_Height_mm, "Height(mm)" },
            { TDefaultParameterID.eParameter_Fitted, "Fitted" },
            { TDefaultParameterID.eParameter_VaultGUID, "VaultGUID" },
            { TDefaultParameterID.eParameter_ItemGUID, "ItemGUID" },
            { TDefaultParameterID.eParameter_RevisionGUID, "RevisionGUID" },
            { TDefaultParameterID.eParameter_None, "No Parameter" },
            { TDefaultParameterID.eParameter_DesignLinkString, "DesignLinkString" }
        });
        #endregion

    }
}
