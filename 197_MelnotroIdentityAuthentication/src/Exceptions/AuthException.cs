/*
 * Signals failed or empty replies from the action-wait and scopes services.
 */
using System;

namespace Melnotro.Identity.Authentication.Exceptions
{
    public class AuthException : Exception
    {
        public AuthException(string message) : base(message) { }
    }
}
