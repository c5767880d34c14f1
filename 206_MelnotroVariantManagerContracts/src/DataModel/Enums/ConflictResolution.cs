/*
 * Conflict outcome codes: zero for none chosen, otherwise keep mine or take theirs.
 */
namespace Melnotro.VariantManager.Contracts.DataModel.Enums
{
    public enum ConflictResolution
    {
        None = 0,
        UsingMine = 1,
        UsingTheirs = 2
    }
}
