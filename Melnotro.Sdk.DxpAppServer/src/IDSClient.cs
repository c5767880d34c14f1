using System;
using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// Client of the identity service (IDS, SOAP): sign-in, session checks and the user directory.
    /// A rejected call throws a <see cref="System.ServiceModel.FaultException"/> whose code names
    /// the reason (e.g. "Client.IDS.InvalidCredentials"). Holds no connection: disposing it ends
    /// nothing on the server.
    /// </summary>
    public partial class IDSClient : IDisposable
    {
        private readonly string serviceUrl;

        public IDSClient(string serviceUrl)
        {
            this.serviceUrl = serviceUrl;
        }

        /// <summary>
        /// The session the calls run in; a successful <see cref="Login"/> sets it.
        /// </summary>
        public string SessionID { get; set; }

        /// <summary>
        /// Opens a session for the user (by password, or as the Windows user when
        /// <paramref name="windowsAuthentication"/>).
        /// </summary>
        public IDSLoginResult Login(string userName, string password, bool windowsAuthentication)
        {
            var result = SoapInvoker.Invoke<IDSLoginResult>(serviceUrl, "Login",
                ("userName", userName), ("password", password), ("windowsAuthentication", windowsAuthentication));
            if (result != null)
                SessionID = result.SessionId;
            return result;
        }

        /// <summary>
        /// The session as the service knows it (null or a fault when it does not), extending its
        /// life when <paramref name="extendSession"/>.
        /// </summary>
        public IDSLoginResult ValidateSession(string sessionId, bool extendSession) =>
            SoapInvoker.Invoke<IDSLoginResult>(serviceUrl, "ValidateSession", ("sessionId", sessionId), ("extendSession", extendSession));

        /// <summary>
        /// At most <paramref name="maxCount"/> users that match the filter, in this client's session.
        /// </summary>
        public IDSUsersResult QueryUsersDetails(IDSUserFilter filter, int maxCount) =>
            SoapInvoker.Invoke<IDSUsersResult>(serviceUrl, "QueryUsersDetails", ("sessionId", SessionID),
                ("accountId", filter.AccountId), ("email", filter.EMail), ("fullName", filter.FullName),
                ("userName", filter.UserName), ("exact", filter.Exact), ("activationStatus", filter.ActivationStatus),
                ("maxCount", maxCount), ("userIds", filter.UserIds)) ?? new IDSUsersResult();

        /// <summary>
        /// The users of the given accounts that match the filter, asked for off the caller's thread
        /// (at most <paramref name="maxCount"/>; the order is the service's).
        /// </summary>
        public System.Threading.Tasks.Task<IDSServiceProxy.QueryUsersDetailsResponse> QueryUsersAsync(string[] accountIds, string fullName, string userName,
            string email, string activationStatus, bool exact, int maxCount, string orderBy)
        {
            var filter = new IDSUserFilter
            {
                AccountId = accountIds == null || accountIds.Length == 0 ? null : string.Join(",", accountIds),
                EMail = email, FullName = fullName, UserName = userName, Exact = exact, ActivationStatus = activationStatus,
            };
            return System.Threading.Tasks.Task.Run(() => new IDSServiceProxy.QueryUsersDetailsResponse { QueryResult = QueryUsersDetails(filter, maxCount) });
        }

        public void Dispose()
        {
        }
    }

    public class IDSLoginResult
    {
        public string SessionId { get; set; }
    }

    /// <summary>
    /// Which users a query returns: those of the account whose e-mail, full name or user name
    /// matches (exactly, or containing the text), in the given activation status.
    /// </summary>
    public class IDSUserFilter
    {
        public string AccountId { get; set; }
        public string EMail { get; set; }
        public string FullName { get; set; }
        public string UserName { get; set; }
        public bool Exact { get; set; }
        public string ActivationStatus { get; set; }
        /// <summary>The GUIDs of the users asked for (any, when null).</summary>
        public List<string> UserIds { get; set; }
    }

    public class IDSUsersResult
    {
        public List<IDS_User> Records { get; set; } = new List<IDS_User>();
    }

    public class IDS_User
    {
        public string UserId { get; set; }
        public string UserName { get; set; }
        public string Email { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Organization { get; set; }
        public string FullName { get; set; }
        public string GlobalUserGuid { get; set; }
        public bool IsWorkspaceGuest { get; set; }
        public string ProfilePictureName { get; set; }
        public string DefaultAvatarBrush { get; set; }
    }
}
