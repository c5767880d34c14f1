/*
 * Holds a password and a login for JSON serialization.
 */
using Newtonsoft.Json;

namespace SelsaRix.GarmeTia.Models
{
    // Credentials request class
    // password
    // login
    public class CredentialsRequest
    {
        [JsonProperty("password")]
        public string Password { get; set; }

        /// <summary>
        /// Login is bound to the JSON key username, not login.
        /// </summary>
        [JsonProperty("username")]
        public string Login { get; set; }
    }
}
