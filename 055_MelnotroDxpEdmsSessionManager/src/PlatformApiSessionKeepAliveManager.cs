/*
 * Keep-alive manager whose unauthorized check uses the base HTTP 401 test first and, only when
 * that fails, falls back to an optional custom parser.
 */
using Melnotro.PlatformAPIClient.SessionManagement;
using System;

namespace Melnotro.Dxp.Edms.SessionManager
{
    public class PlatformApiSessionKeepAliveManager : SessionKeepAliveManagerBase, ISessionKeepAliveManager
    {
        private ICustomExceptionParser customExceptionParser;

        public void SetCustomExceptionParser(ICustomExceptionParser parser)
        {
            this.customExceptionParser = parser;
        }

        protected override bool IsUnauthorizedException(Exception exception)
        {
            bool isUnauthorized = base.IsUnauthorizedException(exception);

            if (isUnauthorized) return true;

            // If no parser has been set, only the base test can report an exception as
            // unauthorized.
            return customExceptionParser?.IsUnauthorizedException(exception) ?? false;
        }
    }
}
