/*
 * Defines a byte enum of five copper options, numbered 0 to 4, for board 3D model export, with
 * range constants.
 */
namespace RT_PCB
{
    public enum TBoard3DModelExportCopperOptions : byte
    {
        /// <summary>
        /// CopperNone is 0, so a zeroed field exports no copper, and CopperAll at 4 is the Last
        /// value.
        /// </summary>
        eBoard3DModelExportCopperOptions_CopperNone = 0,
        eBoard3DModelExportCopperOptions_CopperOnly = 1,
        eBoard3DModelExportCopperOptions_SelectedCoppers = 2,
        eBoard3DModelExportCopperOptions_CopperLayer = 3,
        eBoard3DModelExportCopperOptions_CopperAll = 4
    }

    public static class TBoard3DModelExportCopperOptionsConsts
    {
        public const TBoard3DModelExportCopperOptions First = TBoard3DModelExportCopperOptions.eBoard3DModelExportCopperOptions_CopperNone;
        public const TBoard3DModelExportCopperOptions Last = TBoard3DModelExportCopperOptions.eBoard3DModelExportCopperOptions_CopperAll;
    }
}
