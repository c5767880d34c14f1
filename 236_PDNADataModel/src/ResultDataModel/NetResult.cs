/*
 * Holds one net's via results and non-via violations, and decides whether the net passes.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace PDNA.DataModel.ResultDataModel
{
    public class NetResult
    {
        public string Net { get; set; }
        public IEnumerable<ViaResult> FailedVias { get; set; }
        public IEnumerable<NonViaViolation> NonViaViolations { get; set; }

        /// <summary>
        /// A net fails if any via result fails its own check, or if there is at least one non-via
        /// violation. A null collection counts as no failure, so a net with both collections null
        /// passes.
        /// </summary>
        public bool IsPassCritieria()
        {
            if (FailedVias != null)
            {
                if (FailedVias.Any(x => !x.IsPassCritieria()))
                {
                    return false;
                }
            }
            if (NonViaViolations != null)
            {
                if (NonViaViolations.Count() > 0)
                {
                    return false;
                }
            }

            return true;
        }

    }
}
