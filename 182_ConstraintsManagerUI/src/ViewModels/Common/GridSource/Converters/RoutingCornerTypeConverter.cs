/*
 * Shows routing corner types in grid cells through the shared corner-type dictionary and converts
 * edited labels back by searching its values. Corner types without a label fall back to their enum
 * name.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Helpers;
using System.Linq;

namespace ConstraintsManager.UI.ViewModels.Common.GridSource.Converters
{
    internal class RoutingCornerTypeConverter : IGridCellValueConverter
    {
        public string Convert(object value, object parameters)
        {
            if (value is RoutingCornerType)
            {
                var colorStyle = (RoutingCornerType)value;
                if (EnumToStringDictionaries.RoutingCornerTypes.TryGetValue(colorStyle,
                    out var printedType))
                {
                    return printedType;
                }
            }

            return value?.ToString();
        }

        public object ConvertBack(object value, object parameter)
        {
            if (value is string strValue)
            {
                // Unmatched text yields the default pair, so the key is the enum's zero value, not
                // null.
                return EnumToStringDictionaries.RoutingCornerTypes.FirstOrDefault(type => type.Value == strValue)
                    .Key;
            }

            return value;
        }
    }
}
