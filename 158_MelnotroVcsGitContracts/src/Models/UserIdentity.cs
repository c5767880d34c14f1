/*
 * Commit identity; IsValid is true only when both name and email are non-empty.
 */
namespace Melnotro.Vcs.Git.Contracts.Models
{
    public class UserIdentity
    {
        public string Name { get; set; }
        public string Email { get; set; }
        public bool IsValid => !string.IsNullOrEmpty(Name) && !string.IsNullOrEmpty(Email);
    }
}
