// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;
using System.ComponentModel;
using System.Globalization;

namespace DevExpress.Xpf.Grid {
    /// <summary>A column's width: pixels, a star share of the rest, or Auto (as the XAML writes it).</summary>
    [TypeConverter(typeof(GridColumnWidthConverter))]
    public struct GridColumnWidth {
        public GridColumnWidth(double value) : this(value, false, false) { }
        public GridColumnWidth(double value, GridColumnUnitType unitType) : this(value, unitType == GridColumnUnitType.Star, unitType == GridColumnUnitType.Auto) { }
        public GridColumnWidth(double value, bool isStar, bool isAuto) {
            Value = value;
            IsStar = isStar;
            IsAuto = isAuto;
        }
        public double Value { get; }
        public bool IsStar { get; }
        public bool IsAuto { get; }
        public bool IsAbsolute { get { return !IsStar && !IsAuto; } }
        public static implicit operator GridColumnWidth(double value) { return new GridColumnWidth(value); }
        public static GridColumnWidth Parse(string text) {
            var s = (text ?? string.Empty).Trim();
            if (s.Length == 0 || string.Equals(s, "Auto", StringComparison.OrdinalIgnoreCase)) return new GridColumnWidth(double.NaN, false, true);
            if (s.EndsWith("*", StringComparison.Ordinal)) {
                var share = s.Substring(0, s.Length - 1);
                return new GridColumnWidth(share.Length == 0 ? 1 : double.Parse(share, CultureInfo.InvariantCulture), true, false);
            }
            double value;
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? new GridColumnWidth(value) : new GridColumnWidth(double.NaN, false, true);
        }
        public override string ToString() {
            return IsAuto ? "Auto" : IsStar ? Value.ToString(CultureInfo.InvariantCulture) + "*" : Value.ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>What a column's width counts: pixels, a star share, or Auto.</summary>
    public enum GridColumnUnitType { Auto, Pixel, Star }

    /// <summary>Reads a <see cref="GridColumnWidth"/> from XAML text or a number.</summary>
    public class GridColumnWidthConverter : TypeConverter {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            return sourceType == typeof(string) || sourceType == typeof(double) || base.CanConvertFrom(context, sourceType);
        }
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
            if (value is string s) return GridColumnWidth.Parse(s);
            if (value is double d) return new GridColumnWidth(d);
            return base.ConvertFrom(context, culture, value);
        }
    }
}
