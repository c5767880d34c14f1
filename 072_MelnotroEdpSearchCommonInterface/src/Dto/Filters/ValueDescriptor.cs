using Melnotro.Data.Dimensional;

namespace Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;

/// <summary>
/// The kind of a filter's values and, for measured values, their unit; a descriptor may keep the
/// values in the unit they came in.
/// </summary>
public sealed class ValueDescriptor
{
    public static readonly ValueDescriptor Default = new(ValueKind.Undefined, null);

    public static readonly ValueDescriptor Text = new(ValueKind.String, null);

    public ValueDescriptor(ValueKind valueKind, IDimUnit unit = null, bool preventUnitConversion = false)
    {
        ValueKind = valueKind;
        Unit = unit;
        PreventUnitConversion = preventUnitConversion;
    }

    public ValueKind ValueKind { get; }

    public IDimUnit Unit { get; }

    public bool PreventUnitConversion { get; }

    /// <summary>The dimension of the values' unit; none for values without a unit.</summary>
    public Dimension? Dimension => Unit?.Dimension;
}
