/*
 * WPF value converter that picks the brush for a probe's name: the bound value is cast to a probe
 * view model, and its Valid flag chooses between two brushes set from markup.
 */
using Melnotro.Simulation.Common.DocumentViews.ViewModels.Preparation;
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace Melnotro.Simulation.Common.DocumentViews.Converters
{
    internal class ProbeNameForegroundConverter : IValueConverter
    {
        public SolidColorBrush ValidForeground { get; set; }
        public SolidColorBrush InvalidForeground { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The bound value must be a ProbeViewModel: any other type throws
            // InvalidCastException, and null throws when Valid is read.
            var viewModel = (ProbeViewModel)value;

            if (!viewModel.Valid)
            {
                return InvalidForeground;
            }

            return ValidForeground;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only: writing back to the source throws.
            throw new NotImplementedException();
        }
    }
}
