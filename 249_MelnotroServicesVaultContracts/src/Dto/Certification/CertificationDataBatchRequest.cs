/*
 * Request body listing the component revision guids whose certification data is fetched in one
 * call.
 */
using System.Collections.Generic;

namespace Melnotro.Services.Vault.Contracts.Dto.Certification
{
    public class CertificationDataBatchRequest
    {
        public IList<string> ComponentRevisionGuids { get; set; }
    }
}
