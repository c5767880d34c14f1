using System;
using RT_MBA.Types;

namespace CSharpPlugin.Utils
{
    class UnitsConverter
    {
        /// <summary>
        /// Convert value in mm to mils
        /// </summary>
        static public double MMToMil(double mm)
        {
            // One millimetre is 1 / 0.0254 mils, so 2.54 mm gives 100 mils.
            return mm * 39.37007874015748;
        }

        /// <summary>
        /// Convert value in mils to mm
        /// </summary>
        static public double MilToMM(double mil)
        {
            // One mil is 0.0254 mm, so 100 mils gives 2.54 mm; this is the exact inverse of
            // MMToMil.
            return mil * 0.0254;
        }

        /// <summary>
        /// Convert the value from one unit to another
        /// </summary>
        static public double ConvertUnits(double value, TMBAMeasurementSystem fromMeasurementSystem, TMBAMeasurementSystem toMeasurementSystem)
        {
            if(fromMeasurementSystem == toMeasurementSystem)
            {
                return value;
            }
            
            if(fromMeasurementSystem == TMBAMeasurementSystem.msMetric && toMeasurementSystem == TMBAMeasurementSystem.msImperial)
            {
                return MMToMil(value);
            }
            
            if(fromMeasurementSystem == TMBAMeasurementSystem.msImperial && toMeasurementSystem == TMBAMeasurementSystem.msMetric)
            {
                return MilToMM(value);
            }

            // Only the metric and imperial pair are handled; any other combination of measurement
            // systems ends here.
            throw new Exception("Invalid conversion");
        }
        
    }
}
