using Melnotro.Requirements.Contracts.Models;

namespace Melnotro.Requirements.UI.Utils;

public static class UserProfileInfoExtensions
{
    /// <summary>
    /// The id a task is assigned by: the user's id on the comment service, which the data
    /// provider's user search fills from the service's profiles.
    /// </summary>
    public static string GetUserID(this UserProfileInfo user) => user.ID;
}
