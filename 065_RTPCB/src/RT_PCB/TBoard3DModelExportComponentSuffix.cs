/*
 * Defines a byte enum of four suffix choices, numbered 0 to 3, for exported component names, with
 * range constants.
 */
namespace RT_PCB
{
    public enum TBoard3DModelExportComponentSuffix : byte
    {
        /// <summary>
        /// None is 0, so a zeroed field adds no suffix, and UniqueID at 3 is the Last value.
        /// </summary>
        eBoard3DModelExportComponentSuffix_None = 0,
        eBoard3DModelExportComponentSuffix_BoardName = 1,
        eBoard3DModelExportComponentSuffix_Custom = 2,
        eBoard3DModelExportComponentSuffix_UniqueID = 3
    }

    public static class TBoard3DModelExportComponentSuffixConsts
    {
        public const TBoard3DModelExportComponentSuffix First = TBoard3DModelExportComponentSuffix.eBoard3DModelExportComponentSuffix_None;
        public const TBoard3DModelExportComponentSuffix Last = TBoard3DModelExportComponentSuffix.eBoard3DModelExportComponentSuffix_UniqueID;
    }
}
