/*
 * Converts between integer board coordinates and millimetres, mils, metres and text, exported
 * through MEF as the IMeasurementUnitsService implementation. One coordinate is 0.0001 mil, or
 * 2.54e-6 mm, and every millimetre or metre path uses that factor or its reciprocal. The variants
 * differ in rounding: plain forms round millimetres to five decimals, while the NoRound, D and
 * Copper forms keep the full double.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using Melnotro.Designer.Mechatronic.Contracts;

namespace Melnotro.Designer.Mechatronic
{
    [Export(typeof(IMeasurementUnitsService))]
    class MeasurementUnitsService : IMeasurementUnitsService
    {
        public double CoordToMMs(int argC)
        {
            // Rounds to five decimals with halves away from zero, so tiny values vanish: 1
            // coordinate is 0.00000254 mm and returns 0, while 10000 coordinates return 0.0254.
            return Math.Round(2.54E-6 * argC, 5, MidpointRounding.AwayFromZero);
        }

        public double CoordToMMsNoRound(int argC)
        {
            return (2.54E-6 * argC);
        }
        /// <summary>
        /// Same arithmetic as CoordToMMsD; taking a double lets fractional coordinates keep their
        /// fraction.
        /// </summary>
        public double CoordToMMsCopper(double argC)
        {
            return (2.54E-6 * argC);
        }

        public double CoordToMMsD(double argC)
        {
            return (2.54E-6 * argC);
        }


        static private double CoordToMils(int argC)
        {
            // 10000 coordinates make one mil, with no rounding: 12345 gives 1.2345.
            return (argC * 1E-4);
        }

        static private int MilsToCoord(double argM)
        {
            // The cast drops the fraction toward zero instead of rounding, so 2.7 coordinates
            // become 2 and -2.7 become -2.
            return (int)MilsToRealCoord(argM);
        }

        /// <summary>
        /// convert a value to 'coordinates', the atomic unit in Melnotro's internal units system.  No limit length ( >31.5)
        /// </summary>
        /// <param name="argM">value in mils</param>
        /// <returns>value in 'coordinates'</returns>
        /// <see cref="MMsToCoord(double)"/>
        static private double MilsToRealCoord(double argM)
        {
            return (argM * 10000.0);
        }

        public int MMsToCoord(double argM)
        {
            // Rounds to the nearest coordinate with halves away from zero, and Convert.ToInt32
            // throws OverflowException outside the int range. For example, 0.0254 mm gives 10000.
            return (System.Convert.ToInt32(System.Math.Round(MMsToRealCoord(argM), MidpointRounding.AwayFromZero)));
        }

        /// <summary>
        /// convert a value to 'coordinates', the atomic unit in Melnotro's internal units system.  No limit length ( >31.5)
        /// </summary>
        /// <param name="argM">value in mm</param>
        /// <returns>value in 'coordinates'</returns>
        /// <see cref="MilsToCoord(double)"/>

        static private double MMsToRealCoord(double argM)
        {
            // Reciprocal of the 2.54e-6 mm-per-coordinate factor, so 1 mm is about 393700.787
            // coordinates.
            return (argM * 393700.78740157484);
        }

        static private nint integratedLibraryHandle = IntPtr.Zero;
        static private nint edmsInterfaceLibraryHandle = IntPtr.Zero;

        /// <summary>
        /// Imperial truncates while Metric rounds, so a value landing on 2.7 coordinates gives 2 or
        /// 3 depending on unit. Coord also truncates through the cast, and any other enum value
        /// throws a plain Exception.
        /// </summary>
        public int UnitToCoord(BoardUnitType unit, double value)
        {
            switch (unit)
            {
                case BoardUnitType.Imperial:
                    return MilsToCoord(value); 

                case BoardUnitType.Metric:
                    return MMsToCoord(value); 

                case BoardUnitType.Coord:
                    return (int)value;

                default:
                    throw new Exception();
            }
        }

        public double CoordsToMeters(int coord)
        {
            // Built on the five-decimal millimetre value, so the result has at most eight decimals
            // in metres, and 1 coordinate gives 0.
            return CoordToMMs(coord) * 0.001;
        }

        public double CoordsToMetersNoRound(int coord)
        {
            return CoordToMMsNoRound(coord) * 0.001;
        }

        public double CoordsToMetersD(double coord)
        {
            // Scales by 0.001 before applying the millimetre factor rather than after; the product
            // is the same metres value, unrounded.
            return CoordToMMsD(coord * 0.001);
        }

        public double CoordsToMetersCopper(double coord)
        {
            return CoordToMMsCopper(coord * 0.001);
        }

        public int MetersToCoords(double meters)
        {
            // Only metres values outside the int range are rejected here. A value that passes but
            // yields too many coordinates makes Convert.ToInt32 in MMsToCoord throw
            // OverflowException; 10 m is about 3.9e9 coordinates.
            if (meters > int.MaxValue || meters < int.MinValue)
            {
                throw new Exception("cannot convert from double to int");
            }

            return MMsToCoord(meters * 1000);
        }

        /// <summary>
        /// Imperial returns unrounded mils, Metric returns millimetres rounded to five decimals,
        /// and Coord returns the input unchanged.
        /// </summary>
        public double CoordToUnit(BoardUnitType unit, int value)
        {
            switch (unit)
            {
                case BoardUnitType.Imperial:
                    return CoordToMils(value);

                case BoardUnitType.Metric:
                    return CoordToMMs(value); ;

                case BoardUnitType.Coord:
                    return value; ;

                default:
                    throw new Exception();
            }
        }

        public string CoordUnitToString(BoardUnitType unit, int argUnit)
        {
            // Metric gives a millimetre string and any other unit gives a mil string.
            if (unit == BoardUnitType.Metric)
            {
                return CoordToMMStr(argUnit);
            }
            else
            {
                return CoordToMilStr(argUnit);
            }
        }

        public string CoordToMMStr(int argN)
        {
            // Invariant culture keeps the dot as the decimal separator that TrimZeroes looks for;
            // 10000 coordinates yield "0.0254mm" and 1 coordinate yields "0mm".
            return TrimZeroes(CoordToMMs(argN).ToString(CultureInfo.InvariantCulture)) + "mm";
        }

        public string CoordToMilStr(int argN)
        {
            // Uses unrounded mils, so 1 coordinate yields "0.0001mil".
            return TrimZeroes(CoordToMils(argN).ToString(CultureInfo.InvariantCulture)) + "mil";
        }

        static string TrimZeroes(string argStr)
        {
            // Without a dot the string has no fraction, so trailing zeros belong to the integer
            // and must stay: "100" is returned as is.
            if (argStr.IndexOf('.') < 0) return argStr;
            while (argStr.Length > 0 && argStr[^1] == '0')
            {
                argStr = argStr.Remove(argStr.Length - 1);
            }
            if (argStr.Length > 0 && argStr[^1] == '.')  // when had been trimmed "4.5000" it's now "4."
            {
                argStr = argStr.Remove(argStr.Length - 1);  // that's why that last character should be trimmed
            }
            return argStr;
        }


        static private double Round(double num)
        {
            // Rounds halves away from zero: 2.5 gives 3 and -2.5 gives -3.
            if (num > 0.0)
                return Math.Floor(num + 0.5);
            else
                return Math.Ceiling(num - 0.5);
        }

    }
}
