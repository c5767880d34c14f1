/*
 * Builds share entries and a share model directly, with no container or server, and checks the
 * team entry's ACL, the order entries take by Priority, and the values a shared subject copies
 * into the model.
 */
using System.Linq;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.Interfaces.Dto.Share;
using Melnotro.Sdk.DxpAppServer.SharingServiceProxy;
using Xunit;

namespace Melnotro.Tests.ProjectDialogsInterfaces
{
    /// <summary>
    /// The project dialogs' share list: who the team entry names, how entries sort, and what a
    /// shared subject hands to the share dialog's model.
    /// </summary>
    public class ProjectShareTests
    {
        [Fact]
        public void The_team_entry_is_the_vault_as_organization_only_with_converted_public_acls()
        {
            // The first argument chooses the ACL form: true names the vault passed in, with
            // trustee type 2; false ignores the vault and names one fixed GUID, with trustee type
            // 0.
            var converted = ProjectShareItem.CreateEveryoneInTeamShareItem(true, "VAULT-1");
            var old = ProjectShareItem.CreateEveryoneInTeamShareItem(false, "VAULT-1");

            Assert.Equal(("VAULT-1", 2), (converted.Acl.TrusteeGUID, converted.Acl.TrusteeType));
            Assert.Equal(("044927FF-D489-11E1-A429-385E32E0CE67", 0), (old.Acl.TrusteeGUID, old.Acl.TrusteeType));
            Assert.Equal(ShareProjectMemberType.EveryoneInTeam, old.Member.MemberType);
            // The team entry carries no access right.
            Assert.Null(old.AccessRight);
        }

        [Fact]
        public void Entries_sort_organization_owner_team_group_then_users()
        {
            // Each item wraps an empty ACLObject with only Member set, so its Priority comes from
            // the member alone.
            ProjectShareItem Item(ShareMember m) => new ProjectShareItem(new Sdk.DxpAppServer.Projects.ACLObject()) { Member = m };
            var items = new[]
            {
                Item(new UserShareMember("U1")),
                Item(GroupShareMember.CreateWorkspaceGroup("G", "administrators")),
                Item(GroupShareMember.CreateTeam("T")),
                Item(new UserShareMember("U2").AsOwner()),
                ProjectShareItem.CreateOrganizationShareItem("Org"),
            };

            // U2 sorts second because AsOwner made it the owner; the key falls back to Name for a
            // member whose Id is empty.
            Assert.Equal(new[] { "Org", "U2", "T", "G", "U1" },
                items.OrderBy(i => i.Priority).Select(i => i.Member.Id == string.Empty ? i.Member.Name : i.Member.Id));
            // The second item is the workspace group named administrators.
            Assert.True(items[1].IsAdministratorGroup);
        }

        [Fact]
        public void A_shared_subject_gives_its_tenant_and_keeps_the_repository()
        {
            // RepositoryGuid is set before SetProjectData and survives it, while the subject's
            // SourceId lands in TennantID.
            var model = new ShareProjectModel(() => "P") { RepositoryGuid = "R" };
            model.SetProjectData(new DTOSubject { Id = "S", SourceId = "TEN", CreatedBy = "C", CanUpdateSharingControl = true });

            Assert.Equal(("S", "TEN", "C", "R", true), (model.SubjectID, model.TennantID, model.CreatedByGuid, model.RepositoryGuid, model.CanUpdateSharingControl));
        }
    }
}
