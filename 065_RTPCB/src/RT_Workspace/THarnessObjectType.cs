/*
 * Twelve harness object kinds, numbered 0 through 11 with no gaps, with First and Last constants
 * bounding them.
 */
namespace RT_Workspace;

public enum THarnessObjectType
{
    eHarnessComponentType = 0,
    eHarnessWireType = 1,
    eHarnessCableType = 2,
    eHarnessLabelType = 3,
    eHarnessCoveringType = 4,
    eHarnessShieldType = 5,
    eHarnessTwistType = 6,
    eHarnessSpliceType = 7,
    eHarnessNoConnectType = 8,
    // Kinds the BOM's harness transform names, at the end.
    eObjType_Harness = 9,
    /// <summary>
    /// These three values continue straight on from the no-connect kind (8), so the numbering stays
    /// contiguous.
    /// </summary>
    eObjType_HarnessConnector = 10,
    eObjType_SplicedWire = 11
}

/// <summary>
/// Last is the spliced-wire kind (11), so iterating First to Last covers all twelve values.
/// </summary>
public static class THarnessObjectTypeConsts
{
    public const THarnessObjectType First = THarnessObjectType.eHarnessComponentType;
    public const THarnessObjectType Last = THarnessObjectType.eObjType_SplicedWire;
}
