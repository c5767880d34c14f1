/*
 * Byte enum of thirteen change kinds with values 0 to 12 and no gaps: new and redundant nodes,
 * nets, components and rules, plus net name, footprint, designator and comment changes and new
 * classes.
 */
namespace Pcbtypes
{
    public enum TMacroKind : byte
    {
        eNewNode = 0,
        eNewNet = 1,
        eNewComponent = 2,
        eRedundantNode = 3,
        eRedundantNet = 4,
        eRedundantComponent = 5,
        eNetNameChange = 6,
        eComponentFootPrintChange = 7,
        eComponentDesignatorChange = 8,
        eComponentCommentChange = 9,
        eRedundantRule = 10,
        eNewRule = 11,
        eNewClass = 12
    }

    public static class TMacroKindConsts
    {
        public const TMacroKind First = TMacroKind.eNewNode;
        public const TMacroKind Last = TMacroKind.eNewClass;
    }
}
