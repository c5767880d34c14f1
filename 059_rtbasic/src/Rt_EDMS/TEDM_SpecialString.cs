using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// Special strings of a vault form. The eEDMSpecialString_ names are the same values under the names EnumExtensions uses.
    /// </summary>
    public enum TEDM_SpecialString : byte
    {
        edm_ItemNumber,
        edm_RevisionID,
        edm_ItemNumberAndRevisionID,
        edm_RevisionConfigID,
        edm_AssemblyChildLineNumberAtParentRevisionLevelDotted,
        edm_AssemblyChildLineNumberAtParentRevisionLevelDottedWithoutParentID,
        edm_AssemblyChildLineNumberAtParentRevisionLevelDottedAndRevisionConfigID,
        edm_AssemblyChildLineNumberAtParentRevisionLevelDottedWithoutParentIDAndRevisionID,
        eEDMSpecialString_Item = edm_ItemNumber,
        eEDMSpecialString_ItemRevision = edm_RevisionID,
        eEDMSpecialString_ItemAndRevision = edm_ItemNumberAndRevisionID,
        eEDMSpecialString_ItemRevisionBase = edm_RevisionConfigID,
        eEDMSpecialString_ItemRevisionLevel1 = edm_AssemblyChildLineNumberAtParentRevisionLevelDotted,
        eEDMSpecialString_ItemRevisionLevel2 = edm_AssemblyChildLineNumberAtParentRevisionLevelDottedWithoutParentID,
        eEDMSpecialString_ItemRevisionLevel1AndBase = edm_AssemblyChildLineNumberAtParentRevisionLevelDottedAndRevisionConfigID,
        eEDMSpecialString_ItemRevisionLevel2AndLevel1 = edm_AssemblyChildLineNumberAtParentRevisionLevelDottedWithoutParentIDAndRevisionID,
        // The names DXP's Edms.EvaluateEDM_SpecialString uses: item and revision ids are the same
        // values as above; the HRID, single revision-id levels and reversed revision ids follow.
        sspItemID = edm_ItemNumber,
        sspRevisionID = edm_RevisionID,
        sspRevisionHRID = edm_AssemblyChildLineNumberAtParentRevisionLevelDottedWithoutParentIDAndRevisionID + 1,
        sspRevisionIDLevel_1,
        sspRevisionIDLevel_2,
        sspRevisionIDLevel_3,
        sspRevisionID_Reverse_1,
        sspRevisionID_Reverse_2,
        // The release fields the BOM output jobs (020) write.
        eSS_ITEM_NAME,
        eSS_ITEM_DESCRIPTION,
        eSS_ITEM_USAGE_DATE,
        eSS_ITEM_REVISION_IDENTIFIER,
        eSS_ITEM_STATE,
        eSS_REVISION_ABBREVIATION,
        eSS_REVISION_INT_ID,
        eSS_REVISION_NUMBER,
    }
}
