namespace Rt_Schematic;

/// <summary>
///     Enumerates the list of harness cavity part types.
/// </summary>
public enum THarnessCavityPartType : int
{
    hctCrimp = 0,

    hctSeal = 1,

    hctPlug = 2,

    /// <summary>
    /// The catch-all is also Last; appending a type after it means moving Last.
    /// </summary>
    hctOther = 3,

    hctTerminalOrPinSingle = 4,

    hctSeriesInSingle = 5,

    hctSeriesOutSingle = 6

}

public static class THarnessCavityPartTypeConsts
{
    public const THarnessCavityPartType First = THarnessCavityPartType.hctCrimp;

    public const THarnessCavityPartType Last = THarnessCavityPartType.hctSeriesOutSingle;

}
