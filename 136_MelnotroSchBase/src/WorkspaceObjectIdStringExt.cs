/*
 * Object id strings for harness entry and no-ERC objects.
 */
namespace Melnotro.Sch.Base;

public static class WorkspaceObjectIdStringExt
{
    public const string HarnessEntry = "Harness Entry";
    public const string NoErc = "No ERC";
}
