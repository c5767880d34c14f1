/*
 * Returns the warning or error icon for a single IValidationResult. The converter parameter, a
 * ConclusionKind value, selects the icon, and null is returned when that kind is absent or the
 * inputs have other types.
 */
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.UI.Models;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Melnotro.ConstraintsManager.UI.Views.Converters
{
    public class ValidationResultsConverter : IValueConverter
    {
        /// <summary>
        /// Parsed once per type and shared across instances and conversions.
        /// </summary>
        private static readonly ResourceDictionary images = new ResourceDictionary()
        {
            Source = new Uri("/Melnotro.ConstraintsManager.UI;component/Resources/Images.xaml", UriKind.Relative)
        };

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A string parameter does not match this pattern. The binding must pass the enum value
            // itself.
            if (value is IValidationResult results && parameter is ConclusionKind conclusionKind)
            {
                switch (conclusionKind)
                {
                    case ConclusionKind.Warning:
                        return results.HasWarnings ? images["ValidationWarning"] : null;
                    case ConclusionKind.Fail:
                        return results.HasErrors ? images["ValidationError"] : null;
                    // Kinds other than Warning and Fail return null.
                    default:
                        break;
                }
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
