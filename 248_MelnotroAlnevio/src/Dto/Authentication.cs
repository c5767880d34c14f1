/*
 * Request and response bodies for key-based authentication. The Route attribute binds the request
 * to /auth/apikey for GET and POST.
 */
using Melnotro.Alnevio.Attributes;
using System.ComponentModel;

namespace Melnotro.Alnevio.Dto
{
    //Authentication Request
    [Route("/auth/apikey", Verbs = "GET, POST", Summary = "Authentication", Notes = "")]
    public class AuthenticationRequest
    {
        [Description("Use API Key to authenticate.")]
        public string Username { get; set; }
        [Description("Password to authenticate.")]
        public string Password { get; set; }
    }

    /// <summary>
    /// The response returns a session id together with the user name.
    /// </summary>
    public class AuthenticationResponse
    {
        public string SessionId { get; set; }
        public string Username { get; set; }
    }
}
