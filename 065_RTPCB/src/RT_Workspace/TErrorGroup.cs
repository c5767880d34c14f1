/*
 * Seventeen error groups, numbered 0 through 16 with no gaps, covering documents, components,
 * nets, harnesses, state machines, system design and reuse blocks, plus constants bounding them.
 */
namespace RT_Workspace;

public enum TErrorGroup
{
    eErrorGroupDocument = 0,
    eErrorGroupComponent = 1,
    eErrorGroupParameters = 2,
    eErrorGroupBus = 3,
    eErrorGroupNet = 4,
    eErrorGroupMisc = 5,
    eErrorGroupConstraint = 6,
    eErrorGroupHarnesses = 7,
    eErrorGroupHighLevelCodeSymbols = 8,
    eErrorGroupFSM = 9,
    eErrorGroupSdConnections = 10,
    eErrorGroupSdMatedParts = 11,
    eErrorGroupHarWiringDiagram = 12,
    eErrorGroupHarLayoutDrawing = 13,
    eErrorGroupElectronicsSystemDesign = 14,
    eErrorGroupEsdI2CInterface = 15,
    eErrorGroupReuseBlock = 16
}

/// <summary>
/// Last is the reuse-block group (16), so a loop from First to Last by integer visits seventeen
/// groups.
/// </summary>
public static class TErrorGroupConsts
{
    public const TErrorGroup First = TErrorGroup.eErrorGroupDocument;
    public const TErrorGroup Last = TErrorGroup.eErrorGroupReuseBlock;
}
