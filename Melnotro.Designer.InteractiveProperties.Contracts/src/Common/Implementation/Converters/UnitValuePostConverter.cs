using System;
using System.Globalization;
using Melnotro.Designer.InteractiveProperties.DataModel.Implementation.Helpers;

namespace Melnotro.Designer.InteractiveProperties.Common.Implementation.Converters
{
    /// <summary>
    /// Works out a length expression entered for several objects on each one: "!" stands for the
    /// object's present value in the measurement system's unit (rounded as the panel shows it),
    /// and the result goes back in internal units.
    /// </summary>
    public abstract class UnitValuePostConverter : IPostConverter
    {
        protected UnitValuePostConverter(MeasurementSystem measurementSystem)
        {
            MeasurementSystem = measurementSystem;
        }

        public MeasurementSystem MeasurementSystem { get; }

        public abstract object Convert(object value, object parameter);

        protected decimal? GetOldValue(object parameter, int digits)
        {
            if (parameter == null)
                return null;
            var value = Converter.InternalToMeasurementSystem(System.Convert.ToInt64(parameter), MeasurementSystem);
            return Math.Round(value.Value, digits);
        }

        protected object ConvertValue(object value, decimal? oldValue)
        {
            var expression = ((string)value).Replace("!", (oldValue ?? 0m).ToString(CultureInfo.InvariantCulture));
            var result = MathStringEvaluator.Evaluate(ValueToActualValueMeasurementConverter.Convert(expression, MeasurementSystem));
            if (!result.HasValue)
                throw new FormatException($"'{value}' is not a valid expression");
            return (int)Converter.MeasurementSystemToInternal(result.Value, MeasurementSystem);
        }
    }
}
