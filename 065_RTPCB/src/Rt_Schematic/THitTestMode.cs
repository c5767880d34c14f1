namespace Rt_Schematic;

/// <summary>
///     <seealso cref="Sch_Document.ISch_Document.Hit_Test()" />
/// </summary>
public enum THitTestMode : int
{
    /// <summary>
    /// Zero, so the default mode tests all objects, not only accessible ones.
    /// </summary>
    eHitTest_AllObjects = 0,

    eHitTest_OnlyAccessible = 1,
    // Another version's mode: only the objects exactly at the location (139's system design document asks it).
    EHitTest_Exactly = 2
}

public static class THitTestModeConsts
{
    public const THitTestMode First = THitTestMode.eHitTest_AllObjects;

    public const THitTestMode Last = THitTestMode.EHitTest_Exactly;

}
