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
        Integer,
        // The vault explorer's kinds of a parameter's text: plain text, a string, a date.
        Text,
        STR,
        Date
    }
}
