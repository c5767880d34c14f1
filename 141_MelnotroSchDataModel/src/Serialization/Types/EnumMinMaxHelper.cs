using System;
using System.Linq;

namespace Melnotro.Sch.DataModel.Serialization.Types;

/// <summary>
/// The largest value of an enum, for checking values read from files.
/// </summary>
public class EnumMaxHelper
{
    public EnumMaxHelper(Type enumType)
    {
        Max = Enum.GetValues(enumType).Cast<object>().Select(Convert.ToInt32).Max();
    }

    public int Max { get; }
}

/// <summary>
/// The smallest and largest values of an enum, for checking values read from files.
/// </summary>
public class EnumMinMaxHelper : EnumMaxHelper
{
    public EnumMinMaxHelper(Type enumType) : base(enumType)
    {
        Min = Enum.GetValues(enumType).Cast<object>().Select(Convert.ToInt32).Min();
    }

    public int Min { get; }
}
