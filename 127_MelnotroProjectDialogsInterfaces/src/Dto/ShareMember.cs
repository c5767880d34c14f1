/*
 * Base member of a project share, holding identity, display fields and flags. Id and MemberType
 * are fixed at construction, while IsOwner, IsTenantMember and IsWorkspaceGuest change only
 * through the fluent As methods, which return the same instance so calls can be chained.
 */
namespace Melnotro.ProjectDialogs.Interfaces.Dto
{
    public class ShareMember : IUserIconInfo
    {
        /// <summary>
        /// Protected, so instances come from subclasses such as UserShareMember and
        /// GroupShareMember.
        /// </summary>
        protected ShareMember(string id, ShareProjectMemberType memberType)
        {
            Id = id;
            MemberType = memberType;
        }

        public string Id { get; }
        public string UserName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string OrganizationName { get; set; }
        public string GlobalId { get; set; }
        public bool UseGlobalIds { get; set; }
        public string Name { get; set; }
        public bool IsYou { get; set; }
        public bool IsOwner { get; private set; }
        public bool IsExternalUser { get; set; }
        public string Email { get; set; }
        public string ProfilePictureName { get; set; }
        public ShareProjectMemberType MemberType { get; }
        public bool IsTenantMember { get; private set; }
        public bool IsWorkspaceGuest { get; private set; }
        public string DefaultIconBrush { get; set; }
        /// <summary>
        /// Gets initial character.
        /// </summary>
        public char? InitialCharacter => FirstName.AsNullIfEmpty()?[0] ?? UserName.AsNullIfEmpty()?[0];
        /// <summary>
        /// Exposes Id under the UserId name.
        /// </summary>
        public string UserId => Id;

        /// <summary>
        /// Falls back to Email when UserName is null or empty.
        /// </summary>
        public string GetUserNameOrEmail() => UserName.AsNullIfEmpty() ?? Email;

        public ShareMember AsTenantMember(bool value = true)
        {
            IsTenantMember = value;
            return this;
        }

        public ShareMember AsOwner(bool value = true)
        {
            IsOwner = value;
            return this;
        }

        public ShareMember AsWorkspaceGuest(bool value = true)
        {
            IsWorkspaceGuest = value;
            return this;
        }

        /// <summary>
        /// The base rule compares only Id, ignoring case; null or empty input is never a member.
        /// </summary>
        public virtual bool IsMember(string value)
        {
            return !string.IsNullOrEmpty(value) && Id.SameText(value);
        }
    }
}
