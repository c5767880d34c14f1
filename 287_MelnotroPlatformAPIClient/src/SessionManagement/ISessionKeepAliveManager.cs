using System.Threading.Tasks;

namespace Melnotro.PlatformAPIClient.SessionManagement
{
    /// <summary>
    /// Service to manage the refreshing of session to keep the session alive.
    /// </summary>
    public interface ISessionKeepAliveManager
    {
        /// <summary>
        /// Takes the failed call's exception and returns a session id to retry with.
        /// </summary>
        string TryRefreshSession(string sessionId, System.Exception exception);

        Task<string> TryRefreshSessionAsync(string sessionId, System.Exception exception);
        /// <summary>
        /// Replaces how exceptions are judged as unauthorized before any refresh.
        /// </summary>
        void SetCustomExceptionParser(ICustomExceptionParser parser);
    }
}
