/*
 * Formats a min/max pair as a range string: equal values print once, otherwise the minimum's
 * digits, dots and commas are joined by a hyphen to the maximum.
 */
using System.Text.RegularExpressions;
using Melnotro.Data.Dimensional;


namespace Melnotro.ConstraintsManager.UI.Models
{
    public static  class RangeConverter
    {
        public static string Convert(IDimValue minValue, IDimValue maxValue)
        {
            if (!Equals(minValue, maxValue))
            {
                return $"{Regex.Replace(minValue.ToString(null, DimPreferences.Current), "[^0-9\\.\\,]", "")}-{maxValue}";
            }

            return minValue.ToString();
        }                               
    }
}
