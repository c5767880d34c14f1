/*
 * Numbers the symbols as consecutive ints 0 to 57. TIeeeSymbolConsts bounds them with First
 * (eNoSymbol, 0) and Last (eFatArrow, 57), so exactly 58 values pass a range check.
 */
namespace Rt_Schematic;

public enum TIeeeSymbol : int
{
    /// <summary>
    /// eNoSymbol is 0, so a zeroed or default field means no symbol.
    /// </summary>
    eNoSymbol = 0,

    eDot = 1,

    eRightLeftSignalFlow = 2,

    eClock = 3,

    eActiveLowInput = 4,

    eAnalogSignalIn = 5,

    eNotLogicConnection = 6,

    eShiftRight = 7,

    ePostPonedOutput = 8,

    eOpenCollector = 9,

    eHiz = 10,

    eHighCurrent = 11,

    ePulse = 12,

    eSchmitt = 13,

    eDelay = 14,

    eGroupLine = 15,

    eGroupBin = 16,

    eActiveLowOutput = 17,

    ePiSymbol = 18,

    eGreaterEqual = 19,

    eLessEqual = 20,

    eSigma = 21,

    eOpenCollectorPullUp = 22,

    eOpenEmitter = 23,

    eOpenEmitterPullUp = 24,

    eDigitalSignalIn = 25,

    eAnd = 26,

    eInvertor = 27,

    eOr = 28,

    eXor = 29,

    eShiftLeft = 30,

    eInputOutput = 31,

    eOpenCircuitOutput = 32,

    eLeftRightSignalFlow = 33,

    eBidirectionalSignalFlow = 34,

    eInternalPullUp = 35,

    eInternalPullDown = 36,

    eOpenEmitterPullDown = 37,
    /// <summary>
    /// From 38 on the names change casing and style, but the values keep counting by one with no
    /// gap or alias.
    /// </summary>
    BUBBLE = 38,
    out_left_01 = 39,
    TERMINATOR_DOT = 40,
    TERMINATOR_CLOCK = 41,
    positive_edge_clock = 42,
    rectangle_up = 43,
    rectangle_down = 44,
    io_mode = 45,
    active_high_output = 46,
    signal_flow_down = 47,
    signal_flow_up = 48,
    curved_negative_edge_input = 49,
    into_shape_01 = 50,
    into_shape_03 = 51,
    out_right_shape_04 = 52,
    out_left_shape_05 = 53,
    desink = 54,
    // Part 146's harness pin symbols (an arrow, a horizontal bar, a fat arrow), widths 400000, 700000, 1300000.
    eArrow = 55,
    eHorizontalBar = 56,
    /// <summary>
    /// eFatArrow is Last; a symbol added after it needs Last moved, or range checks will reject the
    /// new symbol.
    /// </summary>
    eFatArrow = 57
}

public static class TIeeeSymbolConsts
{
    public const TIeeeSymbol First = TIeeeSymbol.eNoSymbol;

    public const TIeeeSymbol Last = TIeeeSymbol.eFatArrow;

}
