namespace Melnotro.BOM.Export.Excel
{
    using System;
    using System.Linq;
    using Options;

    public  static class ExportHelper
    {
        /// <summary>
        /// Aliases exist only on IActiveBomManager. Other managers, and parameters without an
        /// alias, get the parameter name unchanged.
        /// </summary>
        public static string GetColumnDisplayName(IBomManager manager, string parameter)
        {
            var entry = (manager as ActiveBOM.IActiveBomManager)?.Options.ColumnsAliases.FirstOrDefault(entry => entry.Item1 == parameter);
            return entry?.Item2 ?? parameter;
        }

        /// <summary>
        /// The display name is matched ignoring case, and the first alias that matches wins.
        /// Returns false for managers that are not IActiveBomManager.
        /// </summary>
        public static bool TryGetParamNameByColumnDisplayName(IBomManager manager, string displayName, out string? paramName)
        {
            paramName = (manager as ActiveBOM.IActiveBomManager)?.Options.ColumnsAliases
                .FirstOrDefault(x => x.Item2?.Equals(displayName, StringComparison.OrdinalIgnoreCase) == true)?
                .Item1;

            return paramName != null;
        }

        /// <summary>
        /// Only strings that start with "=" get a leading apostrophe, so they are stored as text
        /// instead of being evaluated. All other values pass through.
        /// </summary>
        public static object GetEscapedExcelFormula(object value)
        {
            if (value is string s && s.StartsWith("="))
            {
                return "'" + s;
            }

            return value;
        }

        /// <summary>
        /// Converts values to strings and adds a single quote at the start of strings to force Excel to put them
        /// as text without converting to any other format like floats, numbers or dates.
        /// </summary>
        /// <param name="value">The value of the cell.</param>
        /// <returns>A sanitized value.</returns>
        public static object GetEscapedValue(object value)
        {
            if (value is string s)
            {
                return "'" + s;
            }

            return value;
        }

        /// <summary>
        /// Uses 72 points per inch, rounded to the nearest point. For example, 500 mils is 0.5
        /// inch, which is 36 points.
        /// </summary>
        public static int InchesToPoints(double inches) => (int)Math.Round(inches * 72d);

        public static double MilsToInches(int mils) => mils / 1000d;

        public static int MilsToPoints(int mils) => InchesToPoints(MilsToInches(mils));
    }
}
