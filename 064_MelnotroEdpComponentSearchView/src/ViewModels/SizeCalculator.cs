/*
 * Formats a byte count as text by picking the largest unit it reaches, then dividing by 1024
 * raised to that unit's position.
 */
using System;
using System.Linq;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels
{
    internal class SizeCalculator
    {
        public enum SizeUnits
        {
            Byte, kB, MB, GB
        }

        // Returns the unit that suits an arbitrary, 64-bit file size 
        // The formatted text is "0.00 XB", e.g. "4.20 kB" or "1.43 GB"
        private static SizeUnits GetFormat(long value)
        {
            SizeUnits result = SizeUnits.Byte;
            var units = Enum.GetValues(typeof(SizeUnits)).Cast<SizeUnits>().ToList();
            for (var i = 0; i < units.Count; i++)
            {
                result = units[i];
                // Unit i covers values below 1024^(i+1), so 1500 passes Byte and stops at kB;
                // values from 1024^4 up stay GB.
                if (value < Math.Pow(kbyteSize, i + 1))
                {
                    break;
                }
            }
            return result;
        }

        public static string GetFormattedSize(long value)
        {
            var format = GetFormat(value);
            // The cast relies on units being declared in ascending order from zero, e.g. 1500
            // gives 1500/1024, "1.46 kB".
            return $"{value / Math.Pow(kbyteSize, (int)format):0.00} {format}";
        }
        
        private static int kbyteSize = 1024;
    }
}
