/*
 * Returns the warning or error icon for a document-level validation summary. The converter
 * parameter selects which icon is asked for, and null is returned when that kind is absent, so the
 * image shows nothing.
 */
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.UI.ViewModels;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Melnotro.ConstraintsManager.UI.Views.Converters
{
    public class ValidationBriefConverter : IValueConverter
    {
        /// <summary>
        /// Loaded once when the type is initialised and shared by every instance, so the image
        /// dictionary is not parsed on each conversion.
        /// </summary>
        private static readonly ResourceDictionary images = new ResourceDictionary()
        {
            Source = new Uri("/Melnotro.ConstraintsManager.UI;component/Resources/Images.xaml", UriKind.Relative)
        };

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The parameter must be a ConclusionKind value, not the text "Warning", or the match
            // fails and null is returned.
            if (value is DocumentValidationResultsViewModel summary && parameter is ConclusionKind conclusionKind)
            {
                switch (conclusionKind)
                {
                    case ConclusionKind.Warning:
                        return summary.HasWarnings ? images["ValidationWarning"] : null;
                    case ConclusionKind.Fail:
                        return summary.HasErrors ? images["ValidationError"] : null;
                    // Any kind other than Warning or Fail yields no icon.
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
