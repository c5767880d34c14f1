using System.Linq;
using System.Threading.Tasks;
using Melnotro.Sdk.DxpAppServer.IDSServiceProxy;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// The identity service's users by GUID or name and its groups (each one its name/value
    /// parameters: GroupId, Name ...), asked for off the caller's thread.
    /// </summary>
    public partial class IDSClient
    {
        /// <summary>The users with those GUIDs.</summary>
        public Task<QueryUsersDetailsResponse> QueryUsersAsync(string[] userIds) =>
            Task.Run(() => new QueryUsersDetailsResponse
            {
                QueryResult = QueryUsersDetails(new IDSUserFilter { UserIds = userIds?.ToList() }, userIds?.Length ?? 0)
            });

        /// <summary>At most <paramref name="maxCount"/> users that match the filter.</summary>
        public Task<IDSUserList> QueryUsersDetailsAsync(IDSUserFilter filter, int maxCount) =>
            Task.Run(() => new IDSUserList { Records = QueryUsersDetails(filter, maxCount).Records.Select(r => new IDSUser(r)).ToList() });

        /// <summary>The user of that user name; null when there is none.</summary>
        public Task<IDS_User> GetUserByNameAsync(string userName) =>
            Task.Run(() => QueryUsersDetails(new IDSUserFilter { UserName = userName, Exact = true }, 1).Records.FirstOrDefault());

        /// <summary>The groups with those GUIDs (and the text, when given, in their names).</summary>
        public Task<IDSGroupsResult> QueryGroupsAsync(string[] groupIds, string query) =>
            Task.Run(() => QueryGroups(groupIds, query, false, groupIds?.Length ?? 0));

        /// <summary>At most <paramref name="maxCount"/> groups the filter selects.</summary>
        public Task<IDSGroupsResult> QueryGroupDetailsAsync(IDSGroupFilter filter, int maxCount) =>
            Task.Run(() => QueryGroups(null, filter.Query, filter.ActiveOnly, maxCount));

        private IDSGroupsResult QueryGroups(string[] groupIds, string query, bool activeOnly, int maxCount) =>
            SoapInvoker.Invoke<IDSGroupsResult>(serviceUrl, "QueryGroups", ("sessionId", SessionID), ("groupIds", groupIds),
                ("query", query), ("activeOnly", activeOnly), ("maxCount", maxCount)) ?? new IDSGroupsResult();
    }

    /// <summary>Users found by a query.</summary>
    public class IDSUserList
    {
        public System.Collections.Generic.List<IDSUser> Records { get; set; } = new System.Collections.Generic.List<IDSUser>();
    }

    /// <summary>Which groups a query returns: all (no query text) or those named so; active ones only when asked.</summary>
    public class IDSGroupFilter
    {
        public IDSGroupFilter(bool activeOnly)
        {
            ActiveOnly = activeOnly;
        }

        public bool ActiveOnly { get; }

        public string Query { get; set; }
    }

    /// <summary>Groups found by a query.</summary>
    public class IDSGroupsResult
    {
        public IDSAssets Groups { get; set; } = new IDSAssets();
    }
}
