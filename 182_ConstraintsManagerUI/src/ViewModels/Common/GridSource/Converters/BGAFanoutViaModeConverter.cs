/*
 * Looks up each BGA fanout via mode in the shared enum-to-text dictionary to show it in a grid
 * cell, and maps edited text back by searching the same dictionary's values. A mode with no
 * dictionary entry shows its enum name, and null stays null.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Helpers;
using System.Linq;

namespace ConstraintsManager.UI.ViewModels.Common.GridSource.Converters
{
    internal class BGAFanoutViaModeConverter : IGridCellValueConverter
    {
        public string Convert(object value, object parameters)
        {
            if (value is BGAFanoutViaMode)
            {
                var colorStyle = (BGAFanoutViaMode)value;
                if (EnumToStringDictionaries.BGAFanoutViaModes.TryGetValue(colorStyle, out var printedViaMode))
                {
                    return printedViaMode;
                }
            }

            return value?.ToString();
        }

        public object ConvertBack(object value, object parameter)
        {
            if (value is string strValue)
            {
                // An unmatched string gives the default key/value pair, so the result is the
                // enum's zero value, not null and not the input.
                return EnumToStringDictionaries.BGAFanoutViaModes.FirstOrDefault(type => type.Value == strValue).Key;
            }

            return value;
        }
    }
}
