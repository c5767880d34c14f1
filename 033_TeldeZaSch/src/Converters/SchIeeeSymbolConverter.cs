using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Converters
{
    /// <summary>
    /// Converts an IEEE pin symbol to report text by dropping the enum prefix from each member
    /// name.
    /// </summary>
    internal class SchIeeeSymbolConverter : IValueConverter<TIeeeSymbol>
    {
        string IValueConverter<TIeeeSymbol>.ToString(TIeeeSymbol value, IComparisonContext context)
        {
            // Each text is the member name without "eIeeeSymbol", so the report stays short.
            return value switch
            {
                TIeeeSymbol.eIeeeSymbolNoSymbol => "NoSymbol",
                TIeeeSymbol.eIeeeSymbolDot => "Dot",
                TIeeeSymbol.eIeeeSymbolRightLeftSignalFlow => "RightLeftSignalFlow",
                TIeeeSymbol.eIeeeSymbolClock => "Clock",
                TIeeeSymbol.eIeeeSymbolActiveLowInput => "ActiveLowInput",
                TIeeeSymbol.eIeeeSymbolAnalogSignalIn => "AnalogSignalIn",
                TIeeeSymbol.eIeeeSymbolNotLogicConnection => "NotLogicConnection",
                TIeeeSymbol.eIeeeSymbolShiftRight => "ShiftRight",
                TIeeeSymbol.eIeeeSymbolPostPonedOutput => "PostPonedOutput",
                TIeeeSymbol.eIeeeSymbolOpenCollector => "OpenCollector",
                TIeeeSymbol.eIeeeSymbolHiz => "Hiz",
                TIeeeSymbol.eIeeeSymbolHighCurrent => "HighCurrent",
                TIeeeSymbol.eIeeeSymbolPulse => "Pulse",
                TIeeeSymbol.eIeeeSymbolSchmitt => "Schmitt",
                TIeeeSymbol.eIeeeSymbolDelay => "Delay",
                TIeeeSymbol.eIeeeSymbolGroupLine => "GroupLine",
                TIeeeSymbol.eIeeeSymbolGroupBin => "GroupBin",
                TIeeeSymbol.eIeeeSymbolActiveLowOutput => "ActiveLowOutput",
                TIeeeSymbol.eIeeeSymbolPiSymbol => "PiSymbol",
                TIeeeSymbol.eIeeeSymbolGreaterEqual => "GreaterEqual",
                TIeeeSymbol.eIeeeSymbolLessEqual => "LessEqual",
                TIeeeSymbol.eIeeeSymbolSigma => "Sigma",
                TIeeeSymbol.eIeeeSymbolOpenCollectorPullUp => "OpenCollectorPullUp",
                TIeeeSymbol.eIeeeSymbolOpenEmitter => "OpenEmitter",
                TIeeeSymbol.eIeeeSymbolOpenEmitterPullDown => "OpenEmitterPullDown",
                TIeeeSymbol.eIeeeSymbolDigitalSignalIn => "DigitalSignalIn",
                TIeeeSymbol.eIeeeSymbolAnd => "And",
                TIeeeSymbol.eIeeeSymbolInvertor => "Invertor",
                TIeeeSymbol.eIeeeSymbolOr => "Or",
                TIeeeSymbol.eIeeeSymbolXor => "Xor",
                TIeeeSymbol.eIeeeSymbolShiftLeft => "ShiftLeft",
                TIeeeSymbol.eIeeeSymbolInputOutput => "InputOutput",
                TIeeeSymbol.eIeeeSymbolOpenCircuitOutput => "OpenCircuitOutput",
                TIeeeSymbol.eIeeeSymbolLeftRightSignalFlow => "LeftRightSignalFlow",
                TIeeeSymbol.eIeeeSymbolBidirectionalSignalFlow => "BidirectionalSignalFlow",
                _ => value.ToString()
            };
        }
    }
}
