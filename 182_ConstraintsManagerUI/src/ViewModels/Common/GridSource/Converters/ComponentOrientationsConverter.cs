/*
 * Turns a string holding a set of component orientation flags into grid cell text and passes edits
 * back unchanged. The parsed flags are checked in order: None, the full All set, more than one
 * flag (shown as an asterisk), a dictionary label, and finally the plain enum name.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Placement;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Properties;
using System;
using System.Globalization;

namespace ConstraintsManager.UI.ViewModels.Common.GridSource.Converters
{
    internal class ComponentOrientationsConverter : IGridCellValueConverter
    {
        public string Convert(object value, object parameters)
        {
            // Only string input is parsed. An enum value passed in directly falls through to its
            // plain ToString.
            if (value is String strValue && Enum.TryParse(strValue, out ComponentOrientationKind colorStyle))
            {
                if (colorStyle == ComponentOrientationKind.None)
                {
                    return Resources.ComponentOrientationKind_None;
                }

                // Only the full set of All flags counts as All, so this test runs before the
                // multiple-flag check.
                if ((colorStyle & ComponentOrientationKind.All) == ComponentOrientationKind.All)
                {
                    return Resources.ComponentOrientationKind_All;
                }
                            
                if (HasMultipleFlags((IConvertible)colorStyle))
                {
                    return "*";
                }

                if (EnumToStringDictionaries.ComponentOrientationKinds.TryGetValue(colorStyle, out var printedDirection))
                {
                    return printedDirection;
                }

                return colorStyle.ToString();
            }

            return value?.ToString();
        }

        public object ConvertBack(object value, object parameter)
        {
            // No reverse mapping exists, so the edited value goes back as it came in.
            return value;
        }
        
        private bool HasMultipleFlags(IConvertible enumValue)
        {
            // A single set bit has a whole-number base-2 logarithm, so any fractional part means
            // several bits. For example, 4 gives 2 and counts as a single flag, while 6 gives
            // about 2.585 and counts as multiple.
            return !(Math.Log(enumValue.ToInt32(CultureInfo.InvariantCulture.NumberFormat), 2) % 1 == 0);
        }
    }
}
