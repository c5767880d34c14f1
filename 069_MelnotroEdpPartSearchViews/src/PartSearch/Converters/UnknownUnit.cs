/*
 * An IDimUnit built from just a name. The name is used as the name and as both designators, the
 * identity fields get -1 cast to the enum and integer types, and the value type is double. The
 * remaining properties keep their default values: null BaseUnit and unit lists, zero Scale and
 * Offset, and false flags. The designator-pattern members throw NotSupportedException.
 */
using Melnotro.Data.Dimensional;

using System;
using System.Collections.Generic;
using System.Globalization;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.Converters;
internal class UnknownUnit : IDimUnit
{
    private const UnitSystem UnknownUnitSystem = (UnitSystem)(-1);

    private const Dimension UnknownDimension = (Dimension)(-1);

    private const int UnknownUnitId = -1;

    private static readonly Type UnknownValuType = typeof(double);

    /// <summary>
    /// Reports itself as standard, while the other flags stay false.
    /// </summary>
    public bool IsStandard { get; } = true;

    public UnknownUnit(string name)
    {
        Name = name;
        Designator = name;
        DisplayDesignator = name;
        // Id always pairs the -1 dimension with the -1 unit id, so every instance has the same Id
        // regardless of its name.
        Id = new DimUnitId
        {
            Dimension = UnknownDimension,
            UnitId = UnknownUnitId
        };
        Dimension = UnknownDimension;
        ValueType = UnknownValuType;
        System = UnknownUnitSystem;
    }

    public string Name { get; }

    public DimUnitId Id { get; }

    public Type ValueType { get; }

    public UnitSystem System { get; }

    public Dimension Dimension { get; }

    public string Designator { get; }

    public string DisplayDesignator { get; }

    public IDimUnit BaseUnit { get; }

    public IReadOnlyList<IDimUnit> NumeratorUnits { get; }

    public IReadOnlyList<IDimUnit> DenominatorUnits { get; }

    public decimal Scale { get; }

    public decimal Offset { get; }

    public bool DoNotSuggest { get; }

    public bool DoNotAutoselect { get; }

    public int DefaultOrdering { get; }

    public int AutoselectGroup { get; }

    public bool AutoselectIntegerOnly { get; }

    public string GetDisplayDesignator(CultureInfo cultureInfo = null)
    {
        // Both overloads ignore culture and profile and return the name given to the constructor.
        return GetDisplayDesignator(null, cultureInfo);
    }

    public string GetDisplayDesignator(DimProfile profile, CultureInfo cultureInfo = null)
    {
        return DisplayDesignator;
    }

    /// <summary>
    /// Designator patterns are not available; reading this property throws.
    /// </summary>
    public string[] DesPatterns => throw new NotSupportedException();

    public string[] GetLocalizedDesPatterns(CultureInfo cultureInfo = null)
    {
        throw new NotSupportedException();
    }
}
