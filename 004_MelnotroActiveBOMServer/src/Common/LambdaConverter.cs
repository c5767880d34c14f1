/*
 * Wraps a delegate as a one-way IValueConverter. Convert casts the bound value to TIn and passes
 * it with the binding's ConverterParameter to Conversion; the target type and culture are not
 * used.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Globalization;


namespace Melnotro.ActiveBOM.Server.Common
{
    public class LambdaConverter<TIn> : IValueConverter
    {
        public LambdaConverter()
        {
        }
        
        public LambdaConverter(Func<TIn, object /* parameter */, object> conversion) :
            this()
        {
            Conversion = conversion;
        }

        public Func<TIn, object /* parameter */, object> Conversion { get; set; }

        
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The check runs at conversion time, so the parameterless constructor works if
            // Conversion is set before the binding first converts.
            if (Conversion == null)
                throw new InvalidOperationException("Conversion is not specified (is null)");

            // A value that is not a TIn throws InvalidCastException, and for a value-type TIn a
            // null value cannot be unboxed.
            return Conversion((TIn) value, parameter);
        }
        
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new NotSupportedException();
        }  
    }
}
