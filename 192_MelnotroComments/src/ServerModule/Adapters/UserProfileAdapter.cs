/*
 * Read-only view of a user profile model through IUserProfile; every getter returns the matching
 * model field unchanged.
 */
using Melnotro.Comments.Contracts.Model;
using Rt_Comments.Interfaces;

namespace Melnotro.Comments.ServerModule.Adapters;

internal class UserProfileAdapter : AdapterBase<UserProfileInfo>,
    IUserProfile
{
    public UserProfileAdapter(UserProfileInfo adaptedObject) : base(adaptedObject)
    {
    }

    public string GetEmailAddress()
    {
        return AdaptedObject.EmailAddress;
    }

    public string GetFirstName()
    {
        return AdaptedObject.FirstName;
    }

    public string GetGlobalUserId()
    {
        return AdaptedObject.GlobalUserID;
    }

    public string GetLastName()
    {
        return AdaptedObject.LastName;
    }

    public bool GetUseGlobalIds()
    {
        return AdaptedObject.UseGlobalIDs;
    }

    public string GetUserId()
    {
        return AdaptedObject.UserID;
    }

    public string GetUserName()
    {
        return AdaptedObject.UserName;
    }

    public string GetAvatarUrl()
    {
        return AdaptedObject.AvatarUrl;
    }

    public string GetDefaultIconBrush()
    {
        return AdaptedObject.DefaultIconBrush;
    }
}
