namespace Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Response
{
    /// <summary>
    /// One field of a found document, under its encoded name (see SearchFieldNames).
    /// </summary>
    public class DtoDocumentField
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public DtoFieldType FieldType { get; set; }
    }
}
