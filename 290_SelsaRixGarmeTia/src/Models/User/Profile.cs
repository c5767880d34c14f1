/*
 * User profile with name, email, permission code, team name, admin flag and license list, bound by
 * camelCase JSON keys.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SelsaRix.GarmeTia.Models.User
{
    public class Profile
    {
        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        [JsonProperty("lastName")]
        public string LastName { get; set; }

        [JsonProperty("userEmail")]
        public string UserEmail { get; set; }

        /// <summary>
        /// PermissionCode binds to the short key perm and stays a string.
        /// </summary>
        [JsonProperty("perm")]
        public string PermissionCode { get; set; }

        [JsonProperty("teamName")]
        public string TeamName { get; set; }

        [JsonProperty("licenses")]
        public List<string> Licenses { get; set; }

        [JsonProperty("teamAdmin")]
        public bool TeamAdmin { get; set; }
    }
}
