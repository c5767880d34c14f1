using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// Kind of a file released with an item revision.
    /// </summary>
    public enum TULB_ReleasedFileType : byte
    {
        eReleasedFileType_Design,
        eReleasedFileType_Released,
        eReleasedFileType_BOM,
        eReleasedFileType_Images,
        ULB_FT_PUBLICATION,
        // A revision's files kept as PDF in the vault cache (the BOM report's templates).
        ITEMREVFILETYPE_PDF_CACHED,
        // A revision's item reference file (a snippet's design document) and its PNG preview.
        RFT_ITEMREF,
        RFT_PNG,
        EDMS_FILE_RELEASED_AS_RECORDED = eReleasedFileType_Released,
        // The revision previews' names (305): the released main data and documents, the design
        // (snapshot, original native) files, the preview images, the item reference file.
        ulb_rft_MainData = eReleasedFileType_Released,
        TULB_ReleasedFileType_Document = eReleasedFileType_Released,
        TULB_ReleasedFileType_Predefined = eReleasedFileType_Released,
        TULB_ReleasedFileType_DesignSnapshot = eReleasedFileType_Design,
        ulb_rft_OriginalNative = eReleasedFileType_Design,
        ulb_rft_Preview = eReleasedFileType_Images,
        ulbrftEXTERNAL_REF = RFT_ITEMREF,
    }
}
