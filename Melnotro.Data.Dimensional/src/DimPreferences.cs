using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Melnotro.Data.Dimensional.Collections;

namespace Melnotro.Data.Dimensional
{
    /// <summary>
    /// How units are written: Basic and Engineering write the display designator (µm, Ω),
    /// ShortUnits the plain one (um, Ohm).
    /// </summary>
    public sealed class DimProfile
    {
        public static readonly DimProfile Basic = new DimProfile("Basic");
        public static readonly DimProfile Engineering = new DimProfile("Engineering");
        public static readonly DimProfile ShortUnits = new DimProfile("ShortUnits");

        private DimProfile(string name)
        {
            this.Name = name;
        }

        public string Name { get; }

        public override string ToString() => this.Name;
    }

    /// <summary>How a value of a dimension is rounded when it is written.</summary>
    public enum DimUnitAutoPrecisionType
    {
        /// <summary>At most Precision decimal places, trailing zeros dropped.</summary>
        Places,
        /// <summary>Exactly Precision decimal places.</summary>
        ShowAllDigitsToPrecision,
        /// <summary>Precision significant digits.</summary>
        DigitsOfPrecision,
        /// <summary>Precision digits in all, before and after the point.</summary>
        NumberOfDigits,
        /// <summary>
        /// Precision decimal places, more while the rounded value would show as zero: 0.0004
        /// with 3 places shows as 0.0004, not 0.
        /// </summary>
        ComplementUntilPrettyValueFound,
    }

    /// <summary>A rounding rule, with the decimal places of single units that differ from it.</summary>
    public class DimUnitAutoPrecision
    {
        public DimUnitAutoPrecision(DimUnitAutoPrecisionType type, int precision)
        {
            this.Type = type;
            this.Precision = precision;
        }

        public DimUnitAutoPrecision(DimUnitAutoPrecision other)
            : this(other.Type, other.Precision)
        {
            foreach (var pair in other.UnitsAutoPrecisionMap)
            {
                this.UnitsAutoPrecisionMap.Add(pair.Key, pair.Value);
            }
        }

        public DimUnitAutoPrecisionType Type { get; }

        public int Precision { get; }

        /// <summary>Precision of a given unit in place of Precision, e.g. 2 for µm and 6 for inches.</summary>
        public Dictionary<DimUnitId, int> UnitsAutoPrecisionMap { get; } = new Dictionary<DimUnitId, int>();

        /// <summary>The value's number rounded and written by this rule.</summary>
        public string Format(double value, DimUnitId unit, IFormatProvider provider)
        {
            var precision = this.UnitsAutoPrecisionMap.TryGetValue(unit, out var own) ? own : this.Precision;
            precision = Math.Max(0, Math.Min(15, precision));
            switch (this.Type)
            {
                case DimUnitAutoPrecisionType.ShowAllDigitsToPrecision:
                    return value.ToString("F" + precision, provider);
                case DimUnitAutoPrecisionType.DigitsOfPrecision:
                    return value.ToString("G" + Math.Max(1, precision), provider);
                case DimUnitAutoPrecisionType.NumberOfDigits:
                    {
                        var whole = value == 0 ? 1 : Math.Max(1, (int)Math.Floor(Math.Log10(Math.Abs(value))) + 1);
                        var places = Math.Max(0, Math.Min(15, precision - whole));
                        return Math.Round(value, places, MidpointRounding.AwayFromZero).ToString("0." + new string('#', Math.Max(1, places)), provider);
                    }
                case DimUnitAutoPrecisionType.ComplementUntilPrettyValueFound:
                    while (precision < 15 && value != 0 && Math.Round(value, precision, MidpointRounding.AwayFromZero) == 0)
                    {
                        precision++;
                    }

                    goto default;
                default:
                    return Math.Round(value, precision, MidpointRounding.AwayFromZero).ToString("0." + new string('#', Math.Max(1, precision)), provider);
            }
        }
    }

    /// <summary>
    /// The unit and rounding one dimension is shown in: a fixed unit (DimUnitId with
    /// AutoUnitSelection off), or the unit that suits the value's size, in System when it is set.
    /// </summary>
    public class DimUnitPreferences : IDimUnitPreferences, IXmlSerializable
    {
        private DimUnitPreferences()
        {
        }

        public DimUnitPreferences(Dimension dimension, bool autoUnitSelection = true, DimUnitId? dimUnitId = null, UnitSystem? system = null)
        {
            this.Dimension = dimension;
            this.AutoUnitSelection = autoUnitSelection;
            this.DimUnitId = dimUnitId;
            this.System = system;
        }

        public DimUnitPreferences(IDimUnitPreferences other)
            : this(other.Dimension, other.AutoUnitSelection, other.DimUnitId, other.System)
        {
            this.ExponentialThreshold = other.ExponentialThreshold;
            foreach (var pair in other.AutoPrecisions)
            {
                this.AutoPrecisions[pair.Key] = new DimUnitAutoPrecision(pair.Value);
            }
        }

        public Dimension Dimension { get; private set; }

        public bool AutoUnitSelection { get; set; }

        public DimUnitId? DimUnitId { get; set; }

        public UnitSystem? System { get; set; }

        /// <summary>Numbers of this many whole digits or more are written in exponent form; 0 never.</summary>
        public int ExponentialThreshold { get; set; }

        /// <summary>The rounding used in each unit system.</summary>
        public Dictionary<UnitSystem, DimUnitAutoPrecision> AutoPrecisions { get; } = new Dictionary<UnitSystem, DimUnitAutoPrecision>();

        public XmlSchema GetSchema() => null;

        /// <summary>Reads the attributes WriteXml writes, on the element the reader stands on.</summary>
        public void ReadXml(XmlReader reader)
        {
            this.Dimension = (Dimension)Enum.Parse(typeof(Dimension), reader.GetAttribute("Dimension"));
            this.AutoUnitSelection = XmlConvert.ToBoolean(reader.GetAttribute("AutoUnitSelection") ?? "true");
            var unit = reader.GetAttribute("UnitId");
            this.DimUnitId = unit == null ? (DimUnitId?)null : new DimUnitId(this.Dimension, XmlConvert.ToInt32(unit));
            var system = reader.GetAttribute("System");
            this.System = system == null ? (UnitSystem?)null : (UnitSystem)Enum.Parse(typeof(UnitSystem), system);
            this.ExponentialThreshold = XmlConvert.ToInt32(reader.GetAttribute("ExponentialThreshold") ?? "0");
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("Dimension", this.Dimension.ToString());
            writer.WriteAttributeString("AutoUnitSelection", XmlConvert.ToString(this.AutoUnitSelection));
            if (this.DimUnitId.HasValue)
            {
                writer.WriteAttributeString("UnitId", XmlConvert.ToString(this.DimUnitId.Value.UnitId));
            }

            if (this.System.HasValue)
            {
                writer.WriteAttributeString("System", this.System.Value.ToString());
            }

            writer.WriteAttributeString("ExponentialThreshold", XmlConvert.ToString(this.ExponentialThreshold));
        }
    }

    /// <summary>The per-dimension preferences, one entry a dimension.</summary>
    public class DimUnitPreferencesCollection : KeyedItemCollection<Dimension, DimUnitPreferences>
    {
        public DimUnitPreferencesCollection()
            : base(p => p.Dimension)
        {
        }
    }

    /// <summary>How values are read and written: units, rounding and the unit system.</summary>
    public interface IDimPreferences
    {
        DimProfile Profile { get; }

        UnitSystem System { get; }

        /// <summary>Values whose dimension has no entry keep their own unit when false.</summary>
        bool AutoUnitSelection { get; }

        /// <summary>Values are rounded when true, written with all their digits when false.</summary>
        bool AutoPrecision { get; }

        DimUnitPreferencesCollection UnitPreferences { get; }
    }

    public class DimPreferences : IDimPreferences
    {
        private static DimPreferences current = CreateAsIsUnitAutoPrecisionPreferences();

        public DimPreferences(DimProfile profile)
        {
            this.Profile = profile ?? DimProfile.Basic;
        }

        public DimPreferences(IDimPreferences other)
            : this(other?.Profile)
        {
            if (other == null)
            {
                return;
            }

            this.System = other.System;
            this.AutoUnitSelection = other.AutoUnitSelection;
            this.AutoPrecision = other.AutoPrecision;
            foreach (var unitPreferences in other.UnitPreferences)
            {
                this.UnitPreferences.Add(new DimUnitPreferences(unitPreferences));
            }
        }

        /// <summary>The culture numbers are stored in, whatever the machine's culture.</summary>
        public static CultureInfo DefaultCulture => CultureInfo.InvariantCulture;

        /// <summary>The process-wide preferences; the as-is, auto-precision ones until set.</summary>
        public static DimPreferences Current
        {
            get => current;
            set => current = value ?? CreateAsIsUnitAutoPrecisionPreferences();
        }

        public DimProfile Profile { get; }

        public UnitSystem System { get; set; }

        public bool AutoUnitSelection { get; set; }

        public bool AutoPrecision { get; set; }

        public DimUnitPreferencesCollection UnitPreferences { get; } = new DimUnitPreferencesCollection();

        /// <summary>Every value keeps its unit and all its digits.</summary>
        public static DimPreferences CreateAsIsUnitPreferences(DimProfile profile = null)
        {
            return new DimPreferences(profile);
        }

        /// <summary>Every value is shown in the unit that suits its size, rounded.</summary>
        public static DimPreferences CreateAutoUnitPreferences(UnitSystem? system = null, DimProfile profile = null)
        {
            return new DimPreferences(profile) { AutoUnitSelection = true, AutoPrecision = true, System = system ?? UnitSystem.Metric };
        }

        /// <summary>Every value keeps its unit and is rounded.</summary>
        public static DimPreferences CreateAsIsUnitAutoPrecisionPreferences(UnitSystem? system = null, DimProfile profile = null)
        {
            return new DimPreferences(profile) { AutoPrecision = true, System = system ?? UnitSystem.Metric };
        }
    }
}
