using System.ComponentModel.DataAnnotations;

namespace Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData
{
    public class QueryPartExtraParametersRequest : QueryPartExtraParametersRequestBase
    {
        /// <summary>
        /// Options must be present. Its flag defaults to false, which also asks for parts not yet
        /// requested.
        /// </summary>
        [Required]
        public QueryPartExtraParametersOptions Options { get; set; }
    }

    public class QueryPartExtraParametersOptions
    {
        /// <summary>
        /// Conditions:
        /// <c>true</c> - return only Parameters and parts which were already requested.
        /// <c>false</c> - return Parameters and parts that were already requested and try to request other Parameters and parts. Hand back others locations results with status QueryInProgress
        /// Default: <c>false</c>.
        /// </summary>
        public bool GetOnlyIfWasAlreadyRequested { get; set; }
    }
}
