/*
 * Response body holding the certification data list returned by the batch certification lookup.
 */
using System.Collections.Generic;

namespace Melnotro.Services.Vault.Contracts.Dto.Certification
{
    public class CertificationDataBatchResponse
    {
        public IList<CertificationDataDto> CertificationsData { get; set; }
    }
}
