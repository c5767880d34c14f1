/*
 * Shows fanout styles in grid cells through the shared fanout style dictionary and converts edited
 * labels back by reverse lookup. Unlabelled styles show their enum name.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Helpers;
using System.Linq;

namespace ConstraintsManager.UI.ViewModels.Common.GridSource.Converters
{
    internal class FanoutStyleConverter : IGridCellValueConverter
    {
        public string Convert(object value, object parameters)
        {
            if (value is FanoutStyle)
            {
                var colorStyle = (FanoutStyle)value;
                if (EnumToStringDictionaries.FanoutStyles.TryGetValue(colorStyle, out var printedStyle))
                {
                    return printedStyle;
                }
            }

            return value?.ToString();
        }

        public object ConvertBack(object value, object parameter)
        {
            if (value is string strValue)
            {
                // Unmatched text falls back to the enum's zero value rather than the input.
                return EnumToStringDictionaries.FanoutStyles.FirstOrDefault(type => type.Value == strValue).Key;
            }

            return value;
        }
    }
}
