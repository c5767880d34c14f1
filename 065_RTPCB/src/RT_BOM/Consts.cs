using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace RT_BOM
{
    /// <summary>
    /// Default BOM parameter IDs and the display names they map to.
    /// </summary>
    public class Consts
    {
        /// <summary>
        /// Upper bound of the default parameter IDs. It names eParameter_Fitted, not the last key
        /// listed in the table below.
        /// </summary>
        public const TDefaultParameterID cLastParameterID = TDefaultParameterID.eParameter_Fitted;

        #region Default BOM item Parameters

        /// <summary>
        /// The collection initializer calls Add, so a duplicate ID throws while the type
        /// initializes, and then no member of Consts can be used. The read-only wrapper blocks
        /// edits through this field. Indexing an ID with no entry throws KeyNotFoundException, so
        /// use TryGetValue when an ID may be missing. Names are display text, not enum names:
        /// eParameter_Parts maps to "Sub-Parts" and NoParameter holds a space, so neither can be
        /// derived from the other.
        /// </summary>
        public static readonly IReadOnlyDictionary<TDefaultParameterID, string> cDefaultParametersByID = new ReadOnlyDictionary<TDefaultParameterID, string>(new Dictionary<TDefaultParameterID, string>()
        {
            {TDefaultParameterID.eParameter_LogicalDesignator, "LogicalDesignator"},
            { TDefaultParameterID.eParameter_Designator, "Designator" },
            { TDefaultParameterID.eParameter_Comment, "Comment" },
            { TDefaultParameterID.eParameter_PhysicalPath, "PhysicalPath" },
            { TDefaultParameterID.eParameter_UniqueIdName, "UniqueIdName" },
            { TDefaultParameterID.eParameter_UniqueIdPath, "UniqueIdPath" },
            { TDefaultParameterID.eParameter_SourceUniqueId, "SourceUniqueId" },
            { TDefaultParameterID.eParameter_SourceHierarchicalPath, "SourceHierarchicalPath" },
            { TDefaultParameterID.eParameter_SourceDesignator, "SourceDesignator" },
            { TDefaultParameterID.eParameter_PartType, "PartType" },
            { TDefaultParameterID.eParameter_LibRef, "LibRef" },
            { TDefaultParameterID.eParameter_DesignItemId, "DesignItemId" },
            { TDefaultParameterID.eParameter_SourceLibraryName, "SourceLibraryName" },
            { TDefaultParameterID.eParameter_Description, "Description" },
            { TDefaultParameterID.eParameter_Document, "Document" },
            { TDefaultParameterID.eParameter_Project, "Project" },
            { TDefaultParameterID.eParameter_Title, "Title" },
            { TDefaultParameterID.eParameter_Variant, "Variant" },
            { TDefaultParameterID.eParameter_Footprint, "Footprint" },
            { TDefaultParameterID.eParameter_SimModel, "SimModel" },
            { TDefaultParameterID.eParameter_DesignatorXMil, "Designator-X(Mil)" },
            { TDefaultParameterID.eParameter_DesignatorYMil, "Designator-Y(Mil)" },
            { TDefaultParameterID.eParameter_DesignatorXMm, "Designator-X(mm)" },
            { TDefaultParameterID.eParameter_DesignatorYMm, "Designator-Y(mm)" },
            { TDefaultParameterID.eParameter_RefXMil, "Ref-X(Mil)" },
            { TDefaultParameterID.eParameter_RefYMil, "Ref-Y(Mil)" },
            { TDefaultParameterID.eParameter_RefXMm, "Ref-X(mm)" },
            { TDefaultParameterID.eParameter_RefYMm, "Ref-Y(mm)" },
            { TDefaultParameterID.eParameter_CenterXMil, "Center-X(Mil)" },
            { TDefaultParameterID.eParameter_CenterYMil, "Center-Y(Mil)" },
            { TDefaultParameterID.eParameter_CenterXMm, "Center-X(mm)" },
            { TDefaultParameterID.eParameter_CenterYMm, "Center-Y(mm)" },
            { TDefaultParameterID.eParameter_PadXMil, "Pad-X(Mil)" },
            { TDefaultParameterID.eParameter_PadYMil, "Pad-Y(Mil)" },
            { TDefaultParameterID.eParameter_PadXMm, "Pad-X(mm)" },
            { TDefaultParameterID.eParameter_PadYMm, "Pad-Y(mm)" },
            { TDefaultParameterID.eParameter_Index, "Index" },
            { TDefaultParameterID.eParameter_Parts, "Sub-Parts" },
            { TDefaultParameterID.eParameter_Pins, "Pins" },
            { TDefaultParameterID.eParameter_Models, "Models" },
            { TDefaultParameterID.eParameter_ComponentKind, "ComponentKind" },
            { TDefaultParameterID.eParameter_Quantity, "Quantity" },
            { TDefaultParameterID.eParameter_Layer, "Layer" },
            { TDefaultParameterID.eParameter_Rotation, "Rotation" },
            { TDefaultParameterID.eParameter_HeightMil, "Height(Mil)" },
            { TDefaultParameterID.eParameter_HeightMm, "Height(mm)" },
            { TDefaultParameterID.eParameter_Fitted, "Fitted" },
            { TDefaultParameterID.eParameter_VaultGUID, "VaultGUID" },
            { TDefaultParameterID.eParameter_ItemGUID, "ItemGUID" },
            { TDefaultParameterID.eParameter_RevisionGUID, "RevisionGUID" },
            { TDefaultParameterID.eParameter_NoParameter, "No Parameter" }
        });
        #endregion

    }
}
