/*
 * Reports a net used in more than one differential pair, repeating the pair name once for each
 * occurrence.
 */
using Melnotro.Sch.Compilation.Model;
using RT_Workspace;
using System.Linq;

namespace Melnotro.Sch.Validation.Violations.Nets
{
    public class SameNetInMultiplePairs : DifferentialPairViolationBase
    {
        private readonly string netName;
        private readonly int occurrencesCount;

        public SameNetInMultiplePairs(TErrorKind errorKind, DifferentialPairInfo differentialPair, string netName, int occurrencesCount)
            : base(errorKind, differentialPair)
        {
            this.netName = netName;
            this.occurrencesCount = occurrencesCount;
        }

        public override string Description()
        {
            // For example, Name "DP1" with occurrencesCount 2 gives " [DP1] [DP1]"; a count of
            // zero gives an empty string.
            var differentialPairsList = string.Concat(Enumerable.Repeat(" [" + DifferentialPair.Name + "]", occurrencesCount));
            return "Net [" + netName + "] is used in more than one differential pair objects :" + differentialPairsList;
        }
    }
}
