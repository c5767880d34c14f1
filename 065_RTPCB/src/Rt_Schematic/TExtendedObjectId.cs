namespace Rt_Schematic;

/// <summary>
///     Used to define a tangential object type which is not a raw Melnotro object.  E.g. an intelligent wire item.
/// </summary>
public enum TExtendedObjectId : int
{
    /// <summary>
    /// Zero, so default(TExtendedObjectId) and an unset field both read as no object.
    /// </summary>
    xNoObjectId = 0,

    xIntelligentWire = 1,

    xReviewGraphicalObject = 2,

    xNativeImport = 3,
    eReviewContent = 4,
    eConnectorObject = 5,
    // Part 137's name for no extended kind.
    Undefined = xNoObjectId

}

public static class TExtendedObjectIdConsts
{
    public const TExtendedObjectId First = TExtendedObjectId.xNoObjectId;

    public const TExtendedObjectId Last = TExtendedObjectId.eConnectorObject;

}
