/*
 * Picks the foreground brush for a parameter value. A ParameterModel whose value has changed gets
 * the "TitleBrush" resource, and a null or unchanged model gets "TextDisabledBrush". Both brushes
 * are looked up on every call. Convert casts the bound value directly, so a bound object that is
 * not a ParameterModel throws InvalidCastException.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using Melnotro.Controls.Wpf.Helpers;
using SimModel.Models.Parameters;

namespace SimModel.Converters
{
    internal class ParameterValueForegroundConverter : IValueConverter
    {
        private Brush GetForeground(ParameterModel model)
        {
            var titleBrush = ResourceHelper.GetSolidBrushByKey("TitleBrush");
            var textDisabledBrush = ResourceHelper.GetSolidBrushByKey("TextDisabledBrush");

            if (model == null || !model.IsValueChanged)
            {
                return textDisabledBrush;
            }

            return titleBrush;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var model = (ParameterModel)value;
            return GetForeground(model);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
