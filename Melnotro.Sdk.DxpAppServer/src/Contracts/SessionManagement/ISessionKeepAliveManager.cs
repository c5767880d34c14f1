using System;
using System.Threading.Tasks;

namespace Melnotro.Sdk.DxpAppServer.Contracts.SessionManagement
{
    /// <summary>
    /// Renews the session of a call that failed: the new session id to call again with, or null
    /// when the session is not renewed.
    /// </summary>
    public interface ISessionKeepAliveManager
    {
        string TryRefreshSession(string sessionId, Exception exception);

        Task<string> TryRefreshSessionAsync(string sessionId, Exception exception);
    }
}
