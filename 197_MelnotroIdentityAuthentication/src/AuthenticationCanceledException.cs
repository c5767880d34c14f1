/*
 * Raised when the browser sign-in result reports a non-empty error.
 */
using System;

namespace Melnotro.Identity.Authentication
{
    public class AuthenticationCanceledException : Exception
    {
        public AuthenticationCanceledException(string message) : base(message){}
    }
}
