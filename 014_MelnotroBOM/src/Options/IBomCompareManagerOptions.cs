/*
 * Manager options extended for comparing BOMs: whether system parameters count, lists of
 * parameters to compare, allow and ignore, and whether added and removed parameters are shown.
 */
using System.Collections.Generic;

namespace Melnotro.BOM.Options
{
    public interface IBomCompareManagerOptions : IBomManagerOptions
    {
        bool IncludeSystemParameters { get; set; }

        IList<string> ParametersForComparison { get; }
        IList<string> AllowedParameters { get; }
        IList<string> ComparisonIgnoreParameters { get; }

        bool ShowAddedParameters { get; set; }
        bool ShowRemovedParameters { get; set; }

        /// <summary>
        /// Whether supplier data joins the comparison.
        /// </summary>
        bool IncludeSupplierData { get; set; }
    }
}
