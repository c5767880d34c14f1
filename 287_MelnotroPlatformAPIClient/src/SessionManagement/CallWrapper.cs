using System;
using System.Threading.Tasks;
using StrawberryShake;

namespace Melnotro.PlatformAPIClient.SessionManagement
{
    /// <summary>
    /// Runs a platform API call; when it fails (it throws, or its result holds GraphQL errors) and
    /// the keep-alive manager hands back a new session id for the failure, the id is set and the
    /// call is made once more.
    /// </summary>
    public class CallWrapper
    {
        private readonly ISessionKeepAliveManager sessionKeepAliveManager;
        private readonly Func<string> sessionIdGetter;
        private readonly Action<string> sessionIdUpdater;

        public CallWrapper(ISessionKeepAliveManager sessionKeepAliveManager, Func<string> sessionIdGetter, Action<string> sessionIdUpdater)
        {
            this.sessionKeepAliveManager = sessionKeepAliveManager;
            this.sessionIdGetter = sessionIdGetter;
            this.sessionIdUpdater = sessionIdUpdater;
        }

        public async Task<TResult> ExecuteAsync<TResult>(Func<Task<TResult>> func) where TResult : IOperationResult
        {
            try
            {
                var result = await func().ConfigureAwait(false);
                if (result.Errors.Count == 0
                    || !await TryRestoreSessionAsync(new GraphQLClientException(result.Errors)).ConfigureAwait(false))
                    return result;
            }
            catch (Exception ex)
            {
                if (!await TryRestoreSessionAsync(ex).ConfigureAwait(false))
                    throw;
            }

            return await func().ConfigureAwait(false);
        }

        private async Task<bool> TryRestoreSessionAsync(Exception exception)
        {
            var newSessionId = await sessionKeepAliveManager.TryRefreshSessionAsync(sessionIdGetter(), exception).ConfigureAwait(false);
            if (string.IsNullOrEmpty(newSessionId))
                return false;

            sessionIdUpdater(newSessionId);
            return true;
        }
    }
}
