/*
 * Seven groups that differences fall into, numbered 0 through 6 with no gaps, with First and Last
 * constants.
 */
namespace RT_Workspace;

public enum TDifferenceGroup
{
    eDifferenceGroup_Component = 0,
    eDifferenceGroup_Net = 1,
    eDifferenceGroup_Parameter = 2,
    eDifferenceGroup_Physical = 3,
    eDifferenceGroup_ClassCluster = 4,
    eDifferenceGroup_SystemLevel = 5,
    eDifferenceGroup_ConstraintManager = 6
}

/// <summary>
/// Last is the constraint-manager group (6), so iterating First to Last covers all seven groups.
/// </summary>
public static class TDifferenceGroupConsts
{
    public const TDifferenceGroup First = TDifferenceGroup.eDifferenceGroup_Component;
    public const TDifferenceGroup Last = TDifferenceGroup.eDifferenceGroup_ConstraintManager;
}
