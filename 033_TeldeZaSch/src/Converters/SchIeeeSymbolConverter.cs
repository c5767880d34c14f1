/*
 * Turns an IEEE symbol value into display text by dropping the leading e of its member name. Apart
 * from that, the name's casing is kept exactly. The comparison context plays no part, so a given
 * value always yields the same string.
 */
using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Converters
{
    internal class SchIeeeSymbolConverter : IValueConverter<TIeeeSymbol>
    {
        /// <summary>
        /// The context parameter exists only to satisfy IValueConverter and is never read.
        /// </summary>
        string IValueConverter<TIeeeSymbol>.ToString(TIeeeSymbol value, IComparisonContext context)
        {
            // Each arm strips only the e prefix, so ePostPonedOutput becomes PostPonedOutput, eHiz
            // becomes Hiz and eInvertor becomes Invertor. A value without an arm, such as a number
            // cast to the enum, reaches the discard arm. There Enum.ToString returns the full
            // member name if one exists, or the bare number otherwise, so a new member shows its
            // raw e-prefixed name until it is given an arm.
            return value switch
            {
                TIeeeSymbol.eNoSymbol => "NoSymbol",
                TIeeeSymbol.eDot => "Dot",
                TIeeeSymbol.eRightLeftSignalFlow => "RightLeftSignalFlow",
                TIeeeSymbol.eClock => "Clock",
                TIeeeSymbol.eActiveLowInput => "ActiveLowInput",
                TIeeeSymbol.eAnalogSignalIn => "AnalogSignalIn",
                TIeeeSymbol.eNotLogicConnection => "NotLogicConnection",
                TIeeeSymbol.eShiftRight => "ShiftRight",
                TIeeeSymbol.ePostPonedOutput => "PostPonedOutput",
                TIeeeSymbol.eOpenCollector => "OpenCollector",
                TIeeeSymbol.eHiz => "Hiz",
                TIeeeSymbol.eHighCurrent => "HighCurrent",
                TIeeeSymbol.ePulse => "Pulse",
                TIeeeSymbol.eSchmitt => "Schmitt",
                TIeeeSymbol.eDelay => "Delay",
                TIeeeSymbol.eGroupLine => "GroupLine",
                TIeeeSymbol.eGroupBin => "GroupBin",
                TIeeeSymbol.eActiveLowOutput => "ActiveLowOutput",
                TIeeeSymbol.ePiSymbol => "PiSymbol",
                TIeeeSymbol.eGreaterEqual => "GreaterEqual",
                TIeeeSymbol.eLessEqual => "LessEqual",
                TIeeeSymbol.eSigma => "Sigma",
                TIeeeSymbol.eOpenCollectorPullUp => "OpenCollectorPullUp",
                TIeeeSymbol.eOpenEmitter => "OpenEmitter",
                TIeeeSymbol.eOpenEmitterPullDown => "OpenEmitterPullDown",
                TIeeeSymbol.eDigitalSignalIn => "DigitalSignalIn",
                TIeeeSymbol.eAnd => "And",
                TIeeeSymbol.eInvertor => "Invertor",
                TIeeeSymbol.eOr => "Or",
                TIeeeSymbol.eXor => "Xor",
                TIeeeSymbol.eShiftLeft => "ShiftLeft",
                TIeeeSymbol.eInputOutput => "InputOutput",
                TIeeeSymbol.eOpenCircuitOutput => "OpenCircuitOutput",
                TIeeeSymbol.eLeftRightSignalFlow => "LeftRightSignalFlow",
                TIeeeSymbol.eBidirectionalSignalFlow => "BidirectionalSignalFlow",
                _ => value.ToString()
            };
        }
    }
}
