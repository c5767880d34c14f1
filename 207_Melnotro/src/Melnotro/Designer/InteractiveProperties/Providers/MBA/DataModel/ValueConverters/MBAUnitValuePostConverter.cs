/*
 * Resolves values that MBAUnitValueConverter kept as expressions, reading the previous value at
 * the unit system's precision and passing both to the base ConvertValue.
 */
using Melnotro.Designer.InteractiveProperties.Common;
using Melnotro.Designer.InteractiveProperties.Common.Implementation.Converters;
using Melnotro.Designer.InteractiveProperties.Contracts;

namespace Melnotro.Designer.InteractiveProperties.Providers.MBA.DataModel.ValueConverters
{
    public class MBAUnitValuePostConverter : UnitValuePostConverter
    {
        public MBAUnitValuePostConverter(MeasurementSystem measurementSystem)
          : base(measurementSystem)
        {
        }

        public override object Convert(object value, object parameter)
        {
            // 3 digits for metric and 2 for imperial, the same precision the display uses.
            int digits = this.MeasurementSystem == MeasurementSystem.Metric ? 3 : 2;
            var oldValue = GetOldValue(parameter, digits);
            return ConvertValue(value, oldValue);
        }
    }
}
