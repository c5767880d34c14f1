using Melnotro.Data.Dimensional;

namespace Melnotro.Edp.Search.Common.View.Utils
{
    public static class UnitsHelper
    {
        /// <summary>Whether the unit names no physical quantity (a dimensionless one).</summary>
        public static bool IsUnkown(IDimUnit unit) => unit == null || unit.Dimension == Dimension.Dimensionless;
    }
}
