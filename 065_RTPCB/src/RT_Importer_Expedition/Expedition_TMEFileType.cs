using System.Runtime.CompilerServices;

namespace RT_Importer_Expedition
{
    /// <summary> Types of design files supported by the Expedition Importer. </summary>
    public enum TMEFileType : byte
    {
        /// <summary> Unknown design file </summary>
        FileType_Unknown,

        /// <summary> PCB Library file </summary>
        PcbLibrary,

        /// <summary> PCB Design file </summary>
        PcbDesign,

        /// <summary> Part Library file </summary>
        Part_Library,

        /// <summary> Part Library Partition file </summary>
        MEPartDBPartition,

        /// <summary> Cell Library Partition file </summary>
        MECellDBPartition,

        /// <summary>Padstack Library file</summary>
        MEPadstackDB,
        eMEFile_Design_Unblessed,
    }         // TMEFileType

    /// <summary>
    /// First is FileType_Unknown (0), so a First..Last loop includes the unknown type as well as
    /// the real file kinds.
    /// </summary>
    public static class TMEFileTypeConsts
    {
        public const TMEFileType First = TMEFileType.FileType_Unknown;

        /// <summary>
        /// Last is eMEFile_Design_Unblessed (7); moving it or appending after it shifts the range used by
        /// callers.
        /// </summary>
        public const TMEFileType Last = TMEFileType.eMEFile_Design_Unblessed;
    } // TMEFileTypeConsts
}
