/*
 * Formats a per-layer size either for display or in a second, unit-independent form.
 */
using TeldeZa.Helpers;
using TeldeZa.Pcb.Context;
using System;

namespace TeldeZa.Pcb.Converters;

/// <summary>
/// PCB property converter for size of properties on layer
/// </summary>
internal class PcbSizeOnLayerConverter : PcbPropertyOnLayerConverter<int>
{
    public PcbSizeOnLayerConverter(Func<RT_PCB.IPCB_Primitive, Basic.TV7_Layer, int> propOnLayerCallback) 
        : base(propOnLayerCallback)
    {
    }

    /// <summary>
    /// The user form uses the context's length unit and the digit count DiffHelper gives for that
    /// unit. The other form calls GetSizeStrFromCoord, which receives no context, so it does not
    /// change with the chosen unit.
    /// </summary>
    protected override string ValueToString(int value, IPcbComparisonContext context, bool userRepresentation)
    {
        return userRepresentation
            ? MathHelper.CoordToStr(value, context.LengthUnit, DiffHelper.DecimalDigits(context.LengthUnit))
            : DiffHelper.GetSizeStrFromCoord(value);
    }
}
