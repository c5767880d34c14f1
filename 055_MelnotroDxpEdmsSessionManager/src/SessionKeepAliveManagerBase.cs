/*
 * Turns an exception from a failed call into an error type and message, then asks the DXP server
 * manager to renew the session, giving the new session id or null. Both entry points parse the
 * exception first and then call one static worker; the async variant only runs that worker through
 * a task. An exception judged unauthorized has its message replaced with a fixed access-denied
 * text.
 */
using Melnotro.Dxp.Edms.Client;
using Melnotro.Sdk.DxpAppServer.Contracts.SessionManagement;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace Melnotro.Dxp.Edms.SessionManager
{
    public abstract class SessionKeepAliveManagerBase
    {
        /// <summary>
        /// Stands in for the message of any exception judged unauthorized, so the renewal call
        /// always receives this one text.
        /// </summary>
        private const string IdsAccessDeniedErrorMessage = "access denied! user login required for this service";

        public string TryRefreshSession(string sessionId, Exception exception)
        {
            ParseException(exception, out string errorType, out string errorMessage);
            return TryRefreshSessionInternal(sessionId, errorType, errorMessage);
        }

        public async Task<string> TryRefreshSessionAsync(string sessionId, Exception exception)
        {
            ParseException(exception, out string errorType, out string errorMessage);

            // Parsing finishes before the task starts, so only the renewal call runs through the
            // task factory.
            return await Task.Factory.StartNew(() => TryRefreshSessionInternal(sessionId, errorType, errorMessage));
        }

        /// <summary>
        /// Unwraps recursively, taking the first inner exception of a flattened AggregateException
        /// or the inner exception of a TargetInvocationException. The outputs come from the
        /// innermost exception reached, and only that exception is tested for unauthorized, through
        /// the virtual check.
        /// </summary>
        private void ParseException(Exception ex, out string errorType, out string errorMessage)
        {
            errorType = ex.GetType().ToString();
            errorMessage = ex.Message;

            if (ex is AggregateException aggrEx)
            {
                aggrEx = aggrEx.Flatten();

                if (aggrEx.InnerExceptions.Any())
                {
                    ParseException(aggrEx.InnerExceptions.First(), out errorType, out errorMessage);
                }
            }
            else if (ex is TargetInvocationException invokExc)
            {
                if (invokExc.InnerException != null)
                {
                    ParseException(invokExc.InnerException, out errorType, out errorMessage);
                }
            }
            else if (IsUnauthorizedException(ex))
            {
                errorMessage = IdsAccessDeniedErrorMessage;
            }
        }

        protected virtual bool IsUnauthorizedException(Exception exception)
        {
            // For example, "Response status code does not indicate success: 401 (Unauthorized)."
            // contains ": 401 (" and counts as unauthorized.
            if (exception is HttpRequestException httpRequestException)
            {
                // net48's HttpRequestException holds no status code; EnsureSuccessStatusCode names it in the message.
                return httpRequestException.Message.Contains($": {(int)HttpStatusCode.Unauthorized} (");
            }

            return false;
        }

        private static string TryRefreshSessionInternal(string sessionId, string errorType, string errorMessage)
        {
            var dxpSrvMgr = DXP.Edms.GetDxpServerManager();
            if (dxpSrvMgr == null)
            {
                return null;
            }

            if (!dxpSrvMgr.TryRenewSessionOnError(errorType, errorMessage, sessionId, out string newSessionId))
            {
                return null;
            }

            return newSessionId;
        }
    }
}
