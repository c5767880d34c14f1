/*
 * Shows BGA fanout directions in grid cells through the shared direction dictionary and turns
 * edited text back into a direction by reverse lookup. Directions missing from the dictionary fall
 * back to their enum name.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Helpers;
using System.Linq;

namespace ConstraintsManager.UI.ViewModels.Common.GridSource.Converters
{
    internal class BGAFanoutDirectionConverter : IGridCellValueConverter
    {
        public string Convert(object value, object parameters)
        {
            if (value is BGAFanoutDirection)
            {
                var colorStyle = (BGAFanoutDirection)value;
                if (EnumToStringDictionaries.BGAFanoutDirections.TryGetValue(colorStyle, out var printedDirection))
                {
                    return printedDirection;
                }
            }

            return value?.ToString();
        }

        public object ConvertBack(object value, object parameter)
        {
            if (value is string strValue)
            {
                // If two directions share a label, the first one in enumeration order wins.
                // Unknown text yields the enum's zero value.
                return EnumToStringDictionaries.BGAFanoutDirections.FirstOrDefault(type => type.Value == strValue).Key;
            }

            return value;
        }
    }
}
