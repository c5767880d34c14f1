using System.Text;

using Melnotro.Requirements.Contracts.Helpers;

namespace Melnotro.Requirements.Contracts.Models
{
    /// <summary>
    /// Contains User profile info.
    /// </summary>
    public class UserProfileInfo
    {
        /// <summary>
        /// Gets or sets user id.
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// Gets or sets user global name.
        /// </summary>
        public string GlobalUserID { get; set; }

        /// <summary>
        /// Gets or sets the user name value.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets the email address.
        /// </summary>
        public string EmailAddress { get; set; }

        /// <summary>
        /// Gets or sets the avatar URL.
        /// </summary>
        public string AvatarUrl { get; set; }

        /// <summary>
        /// Gets or sets a default icon brush.
        /// </summary>
        public string DefaultIconBrush { get; set; }

        /// <summary>
        /// Gets default UI representation.
        /// </summary>
        public string DisplayStringValue
        {
            // Example: first "A" and last "B" give "A B"; empty first name and UserName "u" give
            // "u"; last name alone is ignored.
            get
            {
                StringBuilder result = new();

                if (!string.IsNullOrEmpty(FirstName))
                {
                    result.Append(FirstName);
                }

                // LastName is added only after a first name, so a profile with only a last name
                // falls through to UserName or email.
                if (result.Length > 0 && !string.IsNullOrEmpty(LastName))
                {
                    result.Append($" {LastName}");
                }

                if (result.Length == 0)
                {
                    // An empty UserName is treated like null and falls back to EmailAddress; if
                    // both are missing the result is an empty string.
                    result.Append(UserName.AsNullIfEmpty() ?? EmailAddress);
                }

                return result.ToString();
            }
        }

        /// <summary>
        /// Uses the first UTF-16 char of FirstName only, or "?" when FirstName is null or empty;
        /// LastName is never consulted.
        /// </summary>
        public string FirstCharOfName => FirstName.AsNullIfEmpty()?.Substring(0, 1) ?? "?";

        public override string ToString()
        {
            return DisplayStringValue;
        }
    }
}
