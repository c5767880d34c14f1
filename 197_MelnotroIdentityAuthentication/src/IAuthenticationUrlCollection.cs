/*
 * Groups the endpoint URIs used for login, logout, token requests, client scopes and action waits,
 * visible only inside this assembly.
 */
using System;

namespace Melnotro.Identity.Authentication
{
    internal interface IAuthenticationUrlCollection
    {
        Uri ConnectAuthorizeUrl { get; }

        Uri ConnectEndSessionUrl { get; }


        Uri ConnectTokenUrl { get; }

        Uri ConnectTokenItarUrl { get; }

        Uri AuthCompleteUrl { get; }

        Uri ClientScopesUrl { get; }

        Uri ActionWaitUrl { get; }
    }
}
