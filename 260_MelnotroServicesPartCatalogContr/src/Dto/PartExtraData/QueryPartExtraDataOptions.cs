namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartExtraData
{
    /// <summary>
    /// How extra data is to be got: only what was fetched before, or fetched anew.
    /// </summary>
    public class QueryPartExtraDataOptions
    {
        public PartExtraDataParametersRequestMode RequestMode { get; set; }
    }
}
