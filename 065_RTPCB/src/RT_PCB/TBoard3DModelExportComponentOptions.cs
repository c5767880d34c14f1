/*
 * Defines a two-value byte enum choosing which components a board 3D model export includes, with
 * range constants.
 */
namespace RT_PCB
{
    public enum TBoard3DModelExportComponentOptions : byte
    {
        /// <summary>
        /// AllComponents is 0, so a zeroed option field exports every component.
        /// </summary>
        eBoard3DModelExportComponentOptions_AllComponents = 0,
        eBoard3DModelExportComponentOptions_SelectedComponents = 1
    }

    public static class TBoard3DModelExportComponentOptionsConsts
    {
        public const TBoard3DModelExportComponentOptions First = TBoard3DModelExportComponentOptions.eBoard3DModelExportComponentOptions_AllComponents;
        public const TBoard3DModelExportComponentOptions Last = TBoard3DModelExportComponentOptions.eBoard3DModelExportComponentOptions_SelectedComponents;
    }
}
