/*
 * Relative folder patterns, separated by backslashes, for managed sheets and reuse blocks.
 */
namespace Melnotro.Sch.Base;

public static class SpecialFolders
{
    public const string ManagedSheetsFolderPattern = "Managed\\Sheets";
    public const string ReuseSheetsFolderPattern = "Managed\\ReuseBlocks";
}
