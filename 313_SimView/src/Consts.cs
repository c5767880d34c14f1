/*
 * Holds shared constants and lookup tables: numeric limits, chart, feature and label strings, and
 * arrays of function labels and order-of-magnitude suffixes. Several values are coupled. OrderVal
 * and OrderStr line up index by index. The count and position constants describe the string
 * arrays, so editing an array means updating them too.
 */
using System.ComponentModel.Design;

namespace SimView
{
    public static class Consts
    {
        /// <summary>
        /// This is not a hard cap: TFFT.EnsureLengthIsAPowerOfTwo starts its power-of-two search at
        /// this value (2^14), halving below it and doubling above it.
        /// </summary>
        public const int MaxFFTLength = 16384;

        public const char StringDelimiter = '\'';
        public const float SmallestNonzeroFloat = 1.0e-21f;
        public const int LabelSize = 4;
        public const uint NoneColor = 0xFFFFFFFF;
        public const double OneTenthSecond = 0.1;

        public static readonly double[] Step = { 0.1, 0.25, 0.5, 1.0, 2.5, 5.0, 10.0, 25.0, 50.0 };
        /// <summary>
        /// Index-aligned with OrderStr. Both hold 26 entries from 1e51 down to 1e-24 in steps of a
        /// thousand, so OrderVal[i] pairs with OrderStr[i]. For example, index 13 is 1e12 with "T"
        /// and index 17 is 1 with a blank.
        /// </summary>
        public static readonly double[] OrderVal = {
            1e51, 1e48, 1e45, 1e42, 1e39, 1e36, 1e33, 1e30, 1e27, 1e24,
            1e21, 1e18, 1e15, 1e12, 1e09, 1e06, 1e03, 1e00, 1e-03, 1e-06, 1e-09, 1e-12, 1e-15, 1e-18, 1e-21, 1e-24
        };
        public static readonly string[] OrderStr = {
            "e51", "e48", "e45", "e42", "e39", "e36", "e33", "e30", "e27", "e24",
            "e21", "e18", "e15", "T", "G", "M", "k", " ", "m", "u", "n", "p", "f", "e-18", "e-21", "e-24"
        };

        public const string MeasHistSuffix = "_hist";
        public const string MeasPlotSuffix = "_plot";

        public const bool OptimizePaint = true;

        public const string MeasurementHistogramChartName = "Measurement Histogram";
        public const string MeasurementPlotChartName = "Measurement Plot";
        public const string MeasurementTableChartName = "Measurement Table";

        public const string SensitivityChartName = "Sensitivity";
        public const string SmokeChartName = "Stress";

        public const string ScopeSimulation = "Simulation";

        public const string FeatureWavesDuringProcessing = "Waves.Plotted.Count";
        public const string FeatureMeasurementHistogram = "Measurement.Histogram";
        public const string FeatureMeasurementPlot = "Measurement.Plot";
        public const string FeatureMeasurementTable = "Measurement.Table";

        public const string MeasurementHistogramYAxisLabel = "Percentage";
        public const string MeasurementHistogramDataSuffix = "_data";
        public const string MeasurementHistogramUnits = "%";

        /// <summary>
        /// The length must stay equal to FunctionCount (33). BoolPos and PwrPos must point at
        /// "BOOL( , )" and "PWR( , )", the only two-argument entries, so inserting an entry before
        /// them shifts both.
        /// </summary>
        public static readonly string[] Functions = {
            "( )", "+", "-", "*", "/", "^",
            "ABS( )", "ACOS( )", "ACOSH( )", "ASIN( )", "ASINH( )", "ATAN( )", "ATANH( )", "AVG( )", "BOOL( , )", "COS( )",
            "COSH( )", "DER( )", "EXP( )", "INT( )", "LN( )", "LOG10( )", "LOG2( )", "PWR( , )", "RMS( )", "SIN( )",
            "SINH( )", "SQRT( )", "TAN( )", "TANH( )", "UNARY( )", "URAMP( )", "USTEP( )"
        };

        /// <summary>
        /// The length must stay equal to ComplexFunctionCount.
        /// </summary>
        public static readonly string[] ComplexFunctions = {
            "( )", "+", "-", "*", "/", "UNARY( )"
        };

        /// <summary>
        /// The length must stay equal to GeneratedFunctionCount.
        /// </summary>
        public static readonly string[] GeneratedFunctions = { "Sine Wave", "Cosine Wave", "Square Wave" };

        public const int FunctionCount = 33;
        public const int BoolPos = 14; // the index of the BOOL function in the Functions array
        public const int PwrPos = 23; // the index of the PWR function in the Functions array
        public const int ComplexFunctionCount = 6;
        public const int GeneratedFunctionCount = 3;

        public const int StackSize = 1000;

        public const double UndefinedValue = 0.12345678987654321;
    }
}
