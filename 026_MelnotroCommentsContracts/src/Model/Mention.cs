/*
 * Mention records one mention in text, and the MentionMemberInfo types give a common ID and name
 * for the mentioned user or group.
 */
using Melnotro.Comments.Helpers;

namespace Melnotro.Comments.Contracts.Model;

public class Mention
{
    public string MentionGuid { get; set; }
    public string OriginalString { get; set; }
    public TrusteeType MentionType { get; set; }
    public string? OperationType { get; set; }
}

public class GroupMentionInfo : MentionMemberInfo
{
    public GroupMentionInfo(string id, string groupName)
    {
        ID = id;
        MemberName = groupName;
        MemberType = TrusteeType.Group;
    }

    public override string MemberName { get; }
    public override string ID { get; }
}

public class UserMentionInfo : MentionMemberInfo
{
    public UserMentionInfo(UserProfileInfo userProfileInfo)
    {
        UserInfo = userProfileInfo;
        MemberType = TrusteeType.User;
    }

    public UserProfileInfo UserInfo { get; }

    public override string MemberName => UserInfo?.UserName;
    /// <summary>
    /// With no user info the ID is empty and MemberName is null. Otherwise UserID is used, falling
    /// back to GlobalUserID when AsNullIfEmpty yields null.
    /// </summary>
    public override string ID => UserInfo == null ? string.Empty : UserInfo.UserID.AsNullIfEmpty() ?? UserInfo.GlobalUserID;
}

public abstract class MentionMemberInfo
{
    public TrusteeType MemberType { get; set; }
    public abstract string MemberName { get; }
    public abstract string ID { get; }
}
