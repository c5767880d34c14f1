using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Response
{
    /// <summary>
    /// A found document with its relevance and its fields.
    /// </summary>
    public class DtoScoredDocument
    {
        public double Score { get; set; }

        public List<DtoDocumentField> Fields { get; set; } = new List<DtoDocumentField>();
    }
}
