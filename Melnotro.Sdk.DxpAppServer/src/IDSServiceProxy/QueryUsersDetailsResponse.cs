namespace Melnotro.Sdk.DxpAppServer.IDSServiceProxy
{
    /// <summary>
    /// The identity service's answer to a user query (IDSClient.QueryUsersAsync): the users found.
    /// </summary>
    public class QueryUsersDetailsResponse
    {
        public IDSUsersResult QueryResult { get; set; }
    }
}
