/*
 * Defines a byte enum of PCB file format identifiers from 0 to 16, with First and Last constants
 * spanning them.
 */
namespace RT_PCB
{
    public enum TAdvPCBFileFormatVersion : byte
    {
        ePCBFileFormatNone = 0,
        /// <summary>
        /// Values 1 to 12 come in groups of three per version, in the order Binary, Library, ASCII,
        /// so V3 starts at 1 and V6 at 10.
        /// </summary>
        eAdvPCBFormat_Binary_V3 = 1,
        eAdvPCBFormat_Library_V3 = 2,
        eAdvPCBFormat_ASCII_V3 = 3,
        eAdvPCBFormat_Binary_V4 = 4,
        eAdvPCBFormat_Library_V4 = 5,
        eAdvPCBFormat_ASCII_V4 = 6,
        eAdvPCBFormat_Binary_V5 = 7,
        eAdvPCBFormat_Library_V5 = 8,
        eAdvPCBFormat_ASCII_V5 = 9,
        eAdvPCBFormat_Binary_V6 = 10,
        eAdvPCBFormat_Library_V6 = 11,
        eAdvPCBFormat_ASCII_V6 = 12,
        /// <summary>
        /// Values 13 to 16 are further V6 formats added after the groups. ePCBFileFormatNone at 0
        /// belongs to no version and is what a zeroed field holds.
        /// </summary>
        eAdvPCBFormat_Binary_V6_CS = 13,
        eAdvPCBFormat_Binary_V6_CM = 14,
        eAdvPCBFormat_Binary_V6_PCBWorks = 15,
        eAdvPCBFormat_PadViaLibrary_V6 = 16
    }

    public static class TAdvPCBFileFormatVersionConsts
    {
        public const TAdvPCBFileFormatVersion First = TAdvPCBFileFormatVersion.ePCBFileFormatNone;
        public const TAdvPCBFileFormatVersion Last = TAdvPCBFileFormatVersion.eAdvPCBFormat_PadViaLibrary_V6;
    }
}
