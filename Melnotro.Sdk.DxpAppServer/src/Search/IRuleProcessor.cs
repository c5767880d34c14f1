namespace Melnotro.Sdk.DxpAppServer.Search
{
    /// <summary>
    /// Turns the conditions a SearchConditionBuilder collected into the query form of one service
    /// (the search service's boolean query, the vault's search condition ...).
    /// </summary>
    public interface IRuleProcessor<out T>
    {
        T Process(SearchConditionBlock conditions);
    }
}
