/*
 * Shows fanout direction styles in grid cells using the shared style dictionary, and maps edited
 * labels back by searching its values. Styles without a label show their enum name.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Helpers;
using System.Linq;

namespace ConstraintsManager.UI.ViewModels.Common.GridSource.Converters
{
    internal class FanoutDirectionStyleConverter : IGridCellValueConverter
    {
        public string Convert(object value, object parameters)
        {
            if (value is FanoutDirectionStyle)
            {
                var colorStyle = (FanoutDirectionStyle)value;
                if (EnumToStringDictionaries.FanoutDirectionStyles.TryGetValue(colorStyle,
                    out var printedBehavior))
                {
                    return printedBehavior;
                }
            }

            return value?.ToString();
        }

        public object ConvertBack(object value, object parameter)
        {
            if (value is string strValue)
            {
                // The first entry whose label matches exactly wins. Unmatched text yields the
                // default pair, whose key is the enum's zero value.
                return EnumToStringDictionaries.FanoutDirectionStyles
                    .FirstOrDefault(type => type.Value == strValue).Key;
            }

            return value;
        }
    }
}
