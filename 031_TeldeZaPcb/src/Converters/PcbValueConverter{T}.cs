using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters;

/// <summary>
/// Converter for the given types in PCB context.
/// </summary>
internal abstract class PcbValueConverter<T> : Contracts.IValueConverter<T>
{
    /// <summary>
    /// Converts the value.
    /// </summary>
    public abstract string? ToString(T value, IPcbComparisonContext context);

    /// <inheritdoc />
    public string? ToString(T value, Contracts.IComparisonContext context)
    {
        // The shared interface accepts any comparison context, but PCB conversions need the PCB
        // one for length units. Any other context throws instead of producing a wrong string.
        return context is IPcbComparisonContext pcbContext
            ? ToString(value, pcbContext)
            : throw new Exception("Only PCB context is supported in PCB value converters");
    }
}
