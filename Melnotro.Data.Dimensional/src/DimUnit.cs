using System;
using System.Collections.Generic;
using System.Globalization;

namespace Melnotro.Data.Dimensional
{
    /// <summary>
    /// One unit: its names, the designators it is written and read with, and its place on its
    /// dimension's scale (a value v in this unit is v * Scale + Offset in the base unit).
    /// </summary>
    public interface IDimUnit
    {
        string Name { get; }

        DimUnitId Id { get; }

        Type ValueType { get; }

        UnitSystem System { get; }

        Dimension Dimension { get; }

        string Designator { get; }

        string DisplayDesignator { get; }

        IDimUnit BaseUnit { get; }

        IReadOnlyList<IDimUnit> NumeratorUnits { get; }

        IReadOnlyList<IDimUnit> DenominatorUnits { get; }

        decimal Scale { get; }

        decimal Offset { get; }

        bool IsStandard { get; }

        bool DoNotSuggest { get; }

        bool DoNotAutoselect { get; }

        int DefaultOrdering { get; }

        int AutoselectGroup { get; }

        bool AutoselectIntegerOnly { get; }

        /// <summary>Every text this unit is recognised by when a value is read.</summary>
        string[] DesPatterns { get; }

        string GetDisplayDesignator(CultureInfo cultureInfo = null);

        string GetDisplayDesignator(DimProfile profile, CultureInfo cultureInfo = null);

        string[] GetLocalizedDesPatterns(CultureInfo cultureInfo = null);
    }

    /// <summary>A unit of DimUnitRepository.</summary>
    public sealed class DimUnit : IDimUnit
    {
        private static readonly IReadOnlyList<IDimUnit> NoUnits = new IDimUnit[0];

        internal DimUnit(DimUnitId id, string name, string designator, string displayDesignator, decimal scale, decimal offset,
            UnitSystem system, int ordering, bool doNotAutoselect, params string[] otherPatterns)
        {
            this.Id = id;
            this.Name = name;
            this.Designator = designator;
            this.DisplayDesignator = displayDesignator ?? designator;
            this.Scale = scale;
            this.Offset = offset;
            this.System = system;
            this.DefaultOrdering = ordering;
            this.DoNotAutoselect = doNotAutoselect;
            var patterns = new List<string> { designator };
            if (!patterns.Contains(this.DisplayDesignator))
            {
                patterns.Add(this.DisplayDesignator);
            }

            patterns.AddRange(otherPatterns);
            this.DesPatterns = patterns.ToArray();
        }

        public string Name { get; }

        public DimUnitId Id { get; }

        public Type ValueType => typeof(double);

        public UnitSystem System { get; }

        public Dimension Dimension => this.Id.Dimension;

        public string Designator { get; }

        public string DisplayDesignator { get; }

        public IDimUnit BaseUnit => DimUnitRepository.GetBaseUnit(this.Dimension);

        public IReadOnlyList<IDimUnit> NumeratorUnits => NoUnits;

        public IReadOnlyList<IDimUnit> DenominatorUnits => NoUnits;

        public decimal Scale { get; }

        public decimal Offset { get; }

        public bool IsStandard => true;

        public bool DoNotSuggest => false;

        public bool DoNotAutoselect { get; }

        public int DefaultOrdering { get; }

        public int AutoselectGroup => 0;

        public bool AutoselectIntegerOnly => false;

        public string[] DesPatterns { get; }

        public string GetDisplayDesignator(CultureInfo cultureInfo = null) => this.DisplayDesignator;

        /// <summary>The short profile writes the plain designator, the others the display one.</summary>
        public string GetDisplayDesignator(DimProfile profile, CultureInfo cultureInfo = null)
        {
            return profile == DimProfile.ShortUnits ? this.Designator : this.DisplayDesignator;
        }

        public string[] GetLocalizedDesPatterns(CultureInfo cultureInfo = null) => this.DesPatterns;

        /// <summary>The value in the base unit of a value in this unit.</summary>
        internal double ToBase(double value) => value * (double)this.Scale + (double)this.Offset;

        /// <summary>The value in this unit of a value in the base unit.</summary>
        internal double FromBase(double value) => (value - (double)this.Offset) / (double)this.Scale;

        public override string ToString() => this.Designator;
    }
}
