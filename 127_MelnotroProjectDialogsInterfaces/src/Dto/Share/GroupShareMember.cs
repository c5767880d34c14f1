/*
 * Builds group-like share members only through factories: team and workspace-group members are
 * marked as tenant members, organization members are not. The private constructor sets Name, which
 * stays empty for teams.
 */
namespace Melnotro.ProjectDialogs.Interfaces.Dto.Share
{
    public sealed class GroupShareMember : ShareMember
    {
        public static ShareMember CreateTeam(string teamGuid)
        {
            return new GroupShareMember(teamGuid, ShareProjectMemberType.EveryoneInTeam, string.Empty).AsTenantMember();
        }

        public static ShareMember CreateWorkspaceGroup(string groupGuid, string groupName = "")
        {
            return new GroupShareMember(groupGuid, ShareProjectMemberType.Group, groupName).AsTenantMember();
        }

        /// <summary>
        /// The organization GUID may be empty, as ProjectShareItem.CreateOrganizationShareItem
        /// passes string.Empty.
        /// </summary>
        public static ShareMember CreateOrganization(string organizationGuid, string organizationName = "")
        {
            return new GroupShareMember(organizationGuid, ShareProjectMemberType.Organization, organizationName);
        }

        private GroupShareMember(string groupGuid, ShareProjectMemberType memberType, string groupName) : base(groupGuid, memberType)
        {
            Name = groupName;
        }
    }
}
