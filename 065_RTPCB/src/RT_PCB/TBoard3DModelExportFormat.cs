/*
 * Defines a two-value byte enum selecting the board 3D export file format, with First and Last
 * constants.
 */
namespace RT_PCB
{
    public enum TBoard3DModelExportFormat : byte
    {
        /// <summary>
        /// Step is 0, so a zeroed field selects STEP output.
        /// </summary>
        eBoard3DModelExportFormat_Step = 0,
        eBoard3DModelExportFormat_Parasolid = 1
    }

    public static class TBoard3DModelExportFormatConsts
    {
        public const TBoard3DModelExportFormat First = TBoard3DModelExportFormat.eBoard3DModelExportFormat_Step;
        public const TBoard3DModelExportFormat Last = TBoard3DModelExportFormat.eBoard3DModelExportFormat_Parasolid;
    }
}
