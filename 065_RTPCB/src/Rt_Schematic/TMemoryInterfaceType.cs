namespace Rt_Schematic;

/// <summary>
///     the interface type of this memory
///     used by IHighLevelCodeMemory.
/// </summary>
public enum TMemoryInterfaceType : int
{
    /// <summary>
    /// Zero, so an unset memory reports no interface; real interface types start at 1.
    /// </summary>
    eMemoryInterface_None = 0,

    eMemoryInterface_Wishbone = 1,

    eMemoryInterface_SinglePort = 2,

    eMemoryInterface_DualPort = 3,

    eMemoryInterface_TrueDualPort = 4

}

public static class TMemoryInterfaceTypeConsts
{
    public const TMemoryInterfaceType First = TMemoryInterfaceType.eMemoryInterface_None;

    public const TMemoryInterfaceType Last = TMemoryInterfaceType.eMemoryInterface_TrueDualPort;

}
