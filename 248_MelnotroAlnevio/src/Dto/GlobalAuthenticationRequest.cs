/*
 * Authentication request for the /auth route, accepting GET or POST. Unlike the apikey request, it
 * also carries a Provider name next to user name and password.
 */
using Melnotro.Alnevio.Attributes;
using System.ComponentModel;

namespace Melnotro.Alnevio.Dto
{
    //Authentication Request
    [Route("/auth", Verbs = "GET, POST", Summary = "Authentication", Notes = "")]
    public class GlobalAuthenticationRequest
    {
        [Description("Use API Key to authenticate.")]
        public string Username { get; set; }
        [Description("Password to authenticate.")]
        public string Password { get; set; }
        [Description("Provider to authenticate.")]
        public string Provider { get; set; }
    }
}
