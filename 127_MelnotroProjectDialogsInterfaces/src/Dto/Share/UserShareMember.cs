/*
 * User share member that also matches by email or global id.
 */
namespace Melnotro.ProjectDialogs.Interfaces.Dto.Share
{
    public class UserShareMember : ShareMember
    {
        public UserShareMember(string userGuid) : base(userGuid, ShareProjectMemberType.User)
        { }

        /// <summary>
        /// Null or empty input never matches; otherwise email, id and global id are compared
        /// ignoring case through SameText.
        /// </summary>
        public override bool IsMember(string value)
             => string.IsNullOrEmpty(value) ? false : value.SameText(Email) || value.SameText(Id) || value.SameText(GlobalId);
    }
}
