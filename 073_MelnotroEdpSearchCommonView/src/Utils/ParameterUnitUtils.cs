using System;

namespace Melnotro.Edp.Search.Common.View.Utils
{
    public static class ParameterUnitUtils
    {
        private const string UnitSuffix = "_Unit";

        /// <summary>
        /// Whether the parameter holds the unit of another parameter ("Capacitance_Unit" for
        /// "Capacitance"); such parameters are not shown.
        /// </summary>
        public static bool IsUnitParameter(string parameterName) =>
            parameterName != null && parameterName.Length > UnitSuffix.Length && parameterName.EndsWith(UnitSuffix, StringComparison.OrdinalIgnoreCase);
    }
}
