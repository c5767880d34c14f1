using System.Collections.Generic;
using System.Linq;
using Melnotro.ActiveBOM.Options;

namespace Melnotro.BOM.Report.ViewModels
{
    /// <summary>
    /// One entry of the report's BOM set list: a set of the ActiveBOM document's options, or the
    /// "not specified" entry that applies none.
    /// </summary>
    public class BomSetViewModel
    {
        public static readonly BomSetViewModel NotSpecified = new BomSetViewModel(null);

        private BomSetViewModel(IBomSet bomSet)
        {
            BomSet = bomSet;
        }

        public IBomSet BomSet { get; }

        public bool IsSpecified => BomSet != null;

        public string DisplayName => BomSet?.Name ?? "[Not Specified]";

        /// <summary>"Not specified" first, then one entry a set; only "not specified" without sets.</summary>
        public static IEnumerable<BomSetViewModel> ForSetOfSets(IEnumerable<IBomSet> bomSets)
        {
            return new[] { NotSpecified }.Concat((bomSets ?? Enumerable.Empty<IBomSet>()).Select(set => new BomSetViewModel(set)));
        }

        public override bool Equals(object obj) => obj is BomSetViewModel other && Equals(other.BomSet, BomSet);
        public override int GetHashCode() => BomSet?.GetHashCode() ?? 0;
        public override string ToString() => DisplayName;
    }
}
