/*
 * Wraps a user or group that can be mentioned, supplying the display name, ID, placeholder text
 * and search match used when choosing mentions. For users it resolves one UserProfileViewModel
 * from the container on first use and leaves naming, guest status, ID and matching to it; groups
 * use their own name and ID. Equality and hashing both use MemberID and OriginalString, so two
 * members with the same ID and name count as duplicates.
 */
using System;
using Melnotro.Comments.UI.Utilities;
using Melnotro.Comments.Contracts.Model;
using Autofac;
using Autofac.Core;
using Melnotro.Comments.Helpers;

namespace Melnotro.Comments.UI.Models;

public class MentionMemberViewModel
{
    private readonly MentionMemberInfo memberInfo;
    private readonly IComponentContext container;
    private UserProfileViewModel userProfile;

    public MentionMemberViewModel(MentionMemberInfo memberInfo, IComponentContext container)
    {
        MemberName = memberInfo.MemberName;
        MemberType = memberInfo.MemberType;
        this.memberInfo = memberInfo;
        this.container = container;
    }

    public string MemberName { get; set; }

    public TrusteeType MemberType { get; }

    public UserProfileViewModel UserProfile
    {
        get
        {
            if (memberInfo is UserMentionInfo userInfo)
            {
                // Resolved once, with the user info as the first constructor argument, and then
                // cached; group members get null.
                return userProfile ??= container.Resolve<UserProfileViewModel>(new PositionalParameter(0, userInfo.UserInfo));
            }
            return null;
        }
    }

    public string MemberNameString
    {
        get
        {
            return MemberType switch
            {
                TrusteeType.User => UserProfile?.UserNameDisplayString ?? "User",
                TrusteeType.Group => MemberName,
                _ => "Unknown",
            };
        }
    }

    public bool IsWorkspaceGuest => UserProfile?.IsWorkspaceGuest ?? false;

    public string MemberID
    {
        get
        {
            if (memberInfo is UserMentionInfo)
            {
                return UserProfile.GetUserID();
            }
            else if (memberInfo is GroupMentionInfo groupInfo)
            {
                return groupInfo.ID;
            }
            return string.Empty;
        }
    }

    public string PlaceholderString
    {
        get
        {
            // Users become "@name" and groups "{@name}", the braced form that group lookups search
            // for.
            return MemberType switch
            {
                TrusteeType.User => "@" + OriginalString,
                TrusteeType.Group => "{@" + OriginalString + "}",
                _ => null,
            };
        }
    }

    public string OriginalString => MemberName;

    public bool IsMatch(string searchText)
    {
        // A group has no profile, so it falls back to a case-insensitive substring test on its
        // name.
        return UserProfile?.IsMatch(searchText) ?? OriginalString.ContainsExt(searchText, StringComparison.OrdinalIgnoreCase);
    }

    public override bool Equals(object obj)
    {
        return obj is MentionMemberViewModel mention && MemberID == mention.MemberID && OriginalString == mention.OriginalString;
    }

    public override int GetHashCode()
    {
        return CommonHelper.CombineHashCodes(CommonHelper.GetHashCode(MemberID), CommonHelper.GetHashCode(OriginalString));
    }
}
