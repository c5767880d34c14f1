using System;
using System.Collections.Generic;

namespace Melnotro.Identity.Authentication
{
    /// <summary>
    /// Settings the authentication client reads to reach its services and launch the browser.
    /// Scopes is the only settable member, so the scope list can change after creation while
    /// addresses, credentials and timeouts stay fixed. HttpTimeout is in seconds and must be
    /// greater than zero, unlike the per-call timeouts where zero means no limit. A browser must be
    /// named in BrowserLocation for it to stay open or be redirectable, and LogoutUrl only matters
    /// in that case.
    /// </summary>
    public interface IAuthenticationClientConfiguration
    {
        /// <summary>
        /// The application Id to use when performing authentication.
        /// </summary>
        string ApplicationId { get; }

        /// <summary>
        /// The client secret to use in communications.  Optional other than when more than one client is configured for the application Id
        /// and a client application is being created.
        /// </summary>
        string ClientSecret { get; }

        /// <summary>
        /// Defined the Uri to use for communication with the licensing service.
        /// </summary>
        string ItarServiceUrl { get; }

        /// <summary>
        /// Defined the Uri to use for communication with the authentication service.
        /// </summary>
        string AuthServiceUrl { get; }

        /// <summary>
        /// Defined the Uri to use for communication with the ActionWaitOidc service.
        /// </summary>
        string ActionWaitServiceUrl { get; }

        /// <summary>
        /// An optional workspace identifier.  For enterprise applicaion must also provide a WorkspaceClaimType.
        /// </summary>
        string WorkspaceId { get; }

        /// <summary>
        /// Allows the scopes which will be included with authorization, users must have permission to use the specified scope.
        /// </summary>
        IEnumerable<string> Scopes { get; set; }

        /// <summary>
        /// In the case of a custom browser this is the URL the browser should log out.  Especially important
        /// when using Teams accounts.  Can make use of the "{userid}" in the URL to insert the user id of the account
        /// to log out.
        /// Only need to provide when KkeepLoginBrowserOpen is true.
        /// </summary>
        string LogoutUrl { get; }

        /// <summary>
        /// Number of seconds to wait for server to respond.  Must be greater than zero
        /// </summary>
        int HttpTimeout { get; }

        /// <summary>
        /// Full name for the browser executable including path.  If the location is left blank will attempt to use the system
        /// default browser.
        /// 
        /// Browser must be specified for provisions like allowing browser to remaining open or being redirectable.
        /// </summary>
        string BrowserLocation { get; }

        /// <summary>
        /// Additional parameter to add when starting the browser that enables additional browser configuration options such as
        /// keeping the browser open, waiting for a redirect webpage before logging in, and maintaining cookies.
        /// </summary>
        string BrowserStartupParameters { get; }
    }
}
