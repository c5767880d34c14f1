using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.Base.Utils
{
    /// <summary>
    /// The named colours of the host's colour strings ("clRed" ...; values in the host's BGR order,
    /// 0x0000FF is red). A colour without a name is written by the callers as "$" and hex digits.
    /// </summary>
    public static class ColorExtensions
    {
        private static readonly Dictionary<string, uint> ColorNames = new Dictionary<string, uint>(StringComparer.OrdinalIgnoreCase)
        {
            { "clBlack", 0x000000 }, { "clMaroon", 0x000080 }, { "clGreen", 0x008000 }, { "clOlive", 0x008080 },
            { "clNavy", 0x800000 }, { "clPurple", 0x800080 }, { "clTeal", 0x808000 }, { "clGray", 0x808080 },
            { "clSilver", 0xC0C0C0 }, { "clRed", 0x0000FF }, { "clLime", 0x00FF00 }, { "clYellow", 0x00FFFF },
            { "clBlue", 0xFF0000 }, { "clFuchsia", 0xFF00FF }, { "clAqua", 0xFFFF00 }, { "clWhite", 0xFFFFFF },
        };

        /// <summary>The colour a name stands for; false for a text that names none.</summary>
        public static bool TryGetColor(this string name, out uint color)
        {
            color = 0;
            return name != null && ColorNames.TryGetValue(name, out color);
        }

        /// <summary>The name of a colour; false for a colour that has none.</summary>
        public static bool TryGetColorString(this uint color, out string name)
        {
            name = ColorNames.FirstOrDefault(item => item.Value == color).Key;
            return name != null;
        }
    }
}
