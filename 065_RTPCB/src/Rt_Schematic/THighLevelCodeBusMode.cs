namespace Rt_Schematic;

/// <summary>
///     Describes the the addressing mode of the memory bus.
///     Used by IHighLevelCodeBusInfo.
/// </summary>
public enum THighLevelCodeBusMode : int
{
    /// <summary>
    /// Zero, so byte addressing is the default; word addressing is the only other mode.
    /// </summary>
    eHighLevelCodeBusMode_ByteAddressing = 0,

    eHighLevelCodeBusMode_WordAddressing = 1

}

public static class THighLevelCodeBusModeConsts
{
    public const THighLevelCodeBusMode First = THighLevelCodeBusMode.eHighLevelCodeBusMode_ByteAddressing;

    public const THighLevelCodeBusMode Last = THighLevelCodeBusMode.eHighLevelCodeBusMode_WordAddressing;

}
