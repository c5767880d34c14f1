// Stand-in for the Melmedex EDB library: a value as the database writes it, a number with an
// optional unit suffix ("10mil", "0.254mm", "0.001"); as a number it is in metres (a length) or
// plain (an angle in radians, a percentage).
using System;
using System.Globalization;

namespace Melmedex.Ansoft.Edb.Utility
{
    public class Value
    {
        private readonly string text;

        public Value(string text)
        {
            this.text = text;
        }

        public override string ToString() => text;

        public static implicit operator Value(string text) => new Value(text);

        public static implicit operator Value(double number) => new Value(number.ToString("R", CultureInfo.InvariantCulture));

        public static explicit operator double(Value value)
        {
            string s = value?.text?.Trim().ToLowerInvariant() ?? "";
            double scale = 1;
            foreach (var (unit, metres) in new[] { ("mil", 2.54e-5), ("mm", 1e-3), ("um", 1e-6), ("nm", 1e-9), ("m", 1.0) })
            {
                if (s.EndsWith(unit, StringComparison.Ordinal))
                {
                    s = s.Substring(0, s.Length - unit.Length);
                    scale = metres;
                    break;
                }
            }
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d * scale : 0;
        }
    }

    /// <summary>The order of a padstack's layer map.</summary>
    public enum UniqueDirection
    {
        TopToBottom
    }

    /// <summary>Which layout layer a padstack definition's layer is placed on.</summary>
    public class LayerMap
    {
        private readonly System.Collections.Generic.Dictionary<int, int> mapping = new System.Collections.Generic.Dictionary<int, int>();

        public LayerMap(UniqueDirection direction)
        {
            Direction = direction;
        }

        public UniqueDirection Direction { get; }

        public void SetMapping(int layoutLayerId, int definitionLayerId) => mapping[layoutLayerId] = definitionLayerId;
    }
}
