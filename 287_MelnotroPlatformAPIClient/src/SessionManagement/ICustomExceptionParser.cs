using System;

namespace Melnotro.PlatformAPIClient.SessionManagement
{
    /// <summary>
    /// Interface of the custom parser used to judge whether the exception is either an UnauthorizedException or not
    /// </summary>
    public interface ICustomExceptionParser
    {
        /// <summary>
        /// True only when the exception means the session is no longer authorized.
        /// </summary>
        bool IsUnauthorizedException(Exception exception);
    }
}
