/*
 * Extends the active BOM manager options with the settings a BOM comparison reads: which
 * parameters are compared, allowed or ignored, and whether added, removed, supplier-data and
 * system parameters are included. The added and removed flags default to true. Only
 * IncludeSystemParameters is stored through SetField; the other members are plain auto-properties.
 */
using System.Collections.Generic;

namespace Melnotro.ActiveBOM.Options
{
    internal class ActiveBomCompareManagerOptions : ActiveBomManagerOptions, BOM.Options.IBomCompareManagerOptions
    {
        private bool includeSystemParameters;

        public ActiveBomCompareManagerOptions(BOM.IBomManager manager) : base(manager)
        {
        }

        public IList<string> ParametersForComparison { get; } = new List<string>();

        public IList<string> AllowedParameters { get; } = new List<string>();

        public IList<string> ComparisonIgnoreParameters { get; } = BOM.ComparisonOptionsHelper.ParametersToIgnore;

        public bool ShowAddedParameters { get; set; } = true;

        public bool ShowRemovedParameters { get; set; } = true;

        public bool IncludeSupplierData { get; set; }

        public bool IncludeSystemParameters
        {
            get { return includeSystemParameters; }
            set { SetField(ref includeSystemParameters, value); }
        }
    }
}
