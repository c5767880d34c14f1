/*
 * Mutable settings shared by the clients. Empty URL settings make the matching derived endpoint
 * throw only when it is used. Scopes is overwritten when scopes get fetched, and HttpTimeout is in
 * seconds.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Identity.Authentication
{
    public class AuthenticationClientConfiguration : IAuthenticationClientConfiguration
    {
        public string ApplicationId { get; set; } = string.Empty;
        public string ClientSecret { get; set; } = string.Empty;
        public string AuthServiceUrl { get; set; } = string.Empty;
        public string ItarServiceUrl { get; set; } = string.Empty;
        public string ActionWaitServiceUrl { get; set; } = string.Empty;
        public string WorkspaceId { get; set; } = string.Empty;
        public IEnumerable<string>? Scopes { get; set; } = new List<string>();
        public string? LogoutUrl { get; set; }
        public string? BrowserLocation { get; set; }
        public string? BrowserStartupParameters { get; set; }
        public int HttpTimeout { get; set; } = 600;
    }
}
