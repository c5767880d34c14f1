/*
 * Enum helpers: ToUnitSystem folds each length unit into its unit system, and Values<T> lists
 * every member of an enum type.
 */
namespace Melnotro.Sch.DataModel.Utils;

using System;
using System.Collections.Generic;
using System.Linq;
using Rt_Schematic;

public static class EnumUtils
{
    public static TUnitSystem ToUnitSystem(this TUnit unit)
    {
        switch (unit)
        {
            case TUnit.Unit_MM:
            case TUnit.Unit_CM:
            case TUnit.Unit_Meters:
            case TUnit.eMetric:
                return TUnitSystem.eMetric;
            case TUnit.Unit_Mils:
            case TUnit.Unit_Inches:
            // Unit_Internal counts as imperial here, and any TUnit not listed throws
            // ArgumentOutOfRangeException.
            case TUnit.Unit_Internal:
            case TUnit.eImperial:
                return TUnitSystem.eImperial;
            default:
                throw new ArgumentOutOfRangeException($"Unhandled value for {nameof(TUnit)}: {unit}");
        }
    }

    public static IEnumerable<T> Values<T>()
    {
        // Enum.GetValues throws ArgumentException when T is not an enum type.
        return Enum.GetValues(typeof(T))
                   .Cast<T>();
    }
}
