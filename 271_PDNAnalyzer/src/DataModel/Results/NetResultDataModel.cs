/*
 * Collects a net's failed vias and non-via violations and decides whether the net passes. The
 * interface exposes both lists as read-only sequences, while the public IList properties expose
 * the same lists for adding.
 */
using System.Collections.Generic;
using System.Linq;
using PDNAnalyzer.Contracts.DataModel;

namespace PDNAnalyzer.DataModel.Results
{
    internal class NetResultDataModel : INetResultDataModel
    {
        private readonly IList<IViaResultDataModel> failedVias = new List<IViaResultDataModel>();
        private readonly IList<IPDNAViolation> nonViaViolations = new List<IPDNAViolation>();
        
        public NetResultDataModel(string net)
        {
            Net = net;
        }

        public string Net { get; }
       
        IEnumerable<IViaResultDataModel> INetResultDataModel.FailedVias => failedVias;

        public IList<IViaResultDataModel> FailedVias => failedVias;

        IEnumerable<IPDNAViolation> INetResultDataModel.NonViaViolations => nonViaViolations;

        public IList<IPDNAViolation> NonViaViolations => nonViaViolations;

        /// <summary>
        /// Fails if any listed via fails its own check or any non-via violation exists. Two empty
        /// lists give true, and a listed via that passes does not fail the net.
        /// </summary>
        public bool IsPassCriteria
        {
            get
            {
                if (FailedVias != null)
                {
                    if (FailedVias.Any(x => !x.IsPassCriteria))
                        return false;
                }

                return NonViaViolations == null || !NonViaViolations.Any();
            }
        }
    }
}
