namespace Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Response
{
    /// <summary>
    /// The kind of a document field's value; a date is written as an OLE automation date.
    /// </summary>
    public enum DtoFieldType
    {
        String,
        Number,
        DateTime,
        Long,
        Double,
        Float,
        Integer
    }
}
