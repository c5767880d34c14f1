/*
 * Formats an internal thickness value as text in the board's unit: the value is scaled to mils or
 * millimetres, rounded, and given a unit suffix with no space between, such as "1.5mil" or
 * "0.0381mm".
 */
using System;
using Basic;
using Melnotro.Data.Dimensional;

namespace Melnotro.LayerStackManager.Module.PcbIntegration
{
    public static class Converter
    {
        /// <summary>
        /// returns value converted to different units and a suffix (mils or mm)
        /// </summary>
        public static string ConvertThicknessToStr(decimal? value, RT_PCB.TUnit unit)
        {
            if (value == null)
                return null;

            double realValue = InternalToBoardUnit((double) value, unit);
            
            // Millimetre values keep five decimals and mil values three; ties round away from
            // zero.
            realValue = Math.Round(realValue, (unit == RT_PCB.TUnit.eUnit_MM)? 5 : 3, MidpointRounding.AwayFromZero);
            return 
                realValue.ToString("G15", DimPreferences.DefaultCulture) +  GetMeasurementUnitName(unit);
        }

        private static double InternalToBoardUnit(double value, RT_PCB.TUnit unit)
        {
            switch (unit)
            {
                case RT_PCB.TUnit.eUnit_MM:
                    // Internal values are divided by 10000 to get mils, so 15000 becomes 1.5 mil,
                    // and multiplying by 0.0254 gives 0.0381 mm.
                    return value * 0.0254 / 10000;
                case RT_PCB.TUnit.eUnit_Mils:
                    return value / 10000;
            }
            // Any other unit throws, so callers must pass one of these two.
            throw new Exception("Unknown unit value");
        }

        private static string GetMeasurementUnitName(RT_PCB.TUnit argUnit)
        {
            switch (argUnit)
            {
                case RT_PCB.TUnit.eUnit_MM:
                    return "mm";
                case RT_PCB.TUnit.eUnit_Mils:
                    return "mil"; 
            }
            throw new Exception("Unknown unit: " + argUnit.ToString());
        }
    }
}
