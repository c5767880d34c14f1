/*
 * Assigns each default BOM parameter a fixed byte value, numbered contiguously from 0x00 to 0x33
 * with no gaps, and exposes First and Last constants so callers can walk or range-check the full
 * set of columns.
 */
namespace RT_BOM
{
    /// <summary>
    /// Default parameters.
    /// </summary>
    public enum TDefaultParameterID : byte
    {
        /// <summary>
        /// Each member is numbered one above the previous one, so any byte from 0x00 to 0x33 casts
        /// to exactly one member.
        /// </summary>
        eParameter_LogicalDesignator = 0x00,
        eParameter_PhysicalDesignator = 0x01,
        eParameter_Comment = 0x02,
        eParameter_PhysicalPath = 0x03,
        eParameter_UniqueIdName = 0x04,
        eParameter_UniqueIdPath = 0x05,
        eParameter_SourceUniqueId = 0x06,
        eParameter_SourceHierarchicalPath = 0x07,
        eParameter_SourceDesignator = 0x08,
        eParameter_PartType = 0x09,
        eParameter_LibraryReference = 0x0A,
        eParameter_DesignItemId = 0x0B,
        eParameter_SourceLibraryName = 0x0C,
        eParameter_Description = 0x0D,
        eParameter_OwnerDocumentPath = 0x0E,
        eParameter_OwnerProjectPath = 0x0F,
        eParameter_Title = 0x10,
        eParameter_CurrentVariant = 0x11,
        eParameter_Footprint = 0x12,
        eParameter_SimModel = 0x13,
        /// <summary>
        /// Position parameters come in groups of four, X and Y in mils and then X and Y in
        /// millimetres, and this pattern repeats for the designator, reference, center and first
        /// pad locations from 0x14 through 0x23.
        /// </summary>
        eParameter_DesignatorX_Mil = 0x14,
        eParameter_DesignatorY_Mil = 0x15,
        eParameter_DesignatorX_mm = 0x16,
        eParameter_DesignatorY_mm = 0x17,
        eParameter_ReferenceLocationX_Mil = 0x18,
        eParameter_ReferenceLocationY_Mil = 0x19,
        eParameter_ReferenceLocationX_mm = 0x1A,
        eParameter_ReferenceLocationY_mm = 0x1B,
        eParameter_CenterLocationX_Mil = 0x1C,
        eParameter_CenterLocationY_Mil = 0x1D,
        eParameter_CenterLocationX_mm = 0x1E,
        eParameter_CenterLocationY_mm = 0x1F,
        eParameter_FirstPadLocationX_Mil = 0x20,
        eParameter_FirstPadLocationY_Mil = 0x21,
        eParameter_FirstPadLocationX_mm = 0x22,
        eParameter_FirstPadLocationY_mm = 0x23,
        eParameter_Index = 0x24,
        eParameter_SubPartCount = 0x25,
        eParameter_PinCount = 0x26,
        eParameter_ModelCount = 0x27,
        eParameter_ComponentKind = 0x28,
        eParameter_Quantity = 0x29,
        eParameter_Layer = 0x2A,
        eParameter_Rotation = 0x2B,
        /// <summary>
        /// Height keeps the same unit order, mils before millimetres.
        /// </summary>
        eParameter_Height_Mil = 0x2C,
        eParameter_Height_mm = 0x2D,
        eParameter_Fitted = 0x2E,
        eParameter_VaultGUID = 0x2F,
        eParameter_ItemGUID = 0x30,
        eParameter_RevisionGUID = 0x31,
        /// <summary>
        /// eParameter_None marks no column and is the highest of the host's values (a name that is
        /// no default parameter reads as 0x32); another version's column follows it.
        /// </summary>
        eParameter_None = 0x32,
        /// <summary>
        /// Another version's design link column (the workspace manager's BOM comparator, 165, skips it).
        /// </summary>
        eParameter_DesignLinkString = 0x33,
    }

    /// <summary>
    /// First and Last span 0x00 to 0x33, so an inclusive loop over them visits 52 values, including
    /// eParameter_None at 0x32 and eParameter_DesignLinkString at 0x33; a loop meant for host
    /// columns alone has to stop before eParameter_None.
    /// </summary>
    public static class TDefaultParameterIDConsts
    {
        public const TDefaultParameterID First = TDefaultParameterID.eParameter_LogicalDesignator;
        public const TDefaultParameterID Last = TDefaultParameterID.eParameter_DesignLinkString;
    }
}
