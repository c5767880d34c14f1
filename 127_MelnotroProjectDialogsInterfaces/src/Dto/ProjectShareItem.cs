/*
 * One sharing entry of a project, pairing the ACL with the member shown for it, plus access right,
 * edit flag and modification time. Static factories build team-wide and organization entries with
 * ObjectType "Vault", and the constructors wrap either a ready ACL or a server DefaultAcl.
 */
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.Projects;
using Melnotro.Sdk.DxpAppServer.SecurityServiceProxy;
using System;
using TACLTrusteeType = Melnotro.Sdk.DxpAppServer.SecurityServiceProxy.TACLTrusteeType;

namespace Melnotro.ProjectDialogs.Interfaces.Dto
{
	public class ProjectShareItem
	{
		/// <summary>
		/// Administrators group name constant.
		/// Name is constant but has to be checked for OnPremises case!
		/// </summary>
		private const string AdministratorsGroupName = "Administrators";

		/// <summary>
		/// With converted public ACLs the team is the vault GUID with organization trustee type;
		/// otherwise a fixed GUID with user trustee type.
		/// </summary>
		public static ProjectShareItem CreateEveryoneInTeamShareItem(bool convertedPublicAcl, string vaultGuid)
		{
			return convertedPublicAcl
				? CreateTeamShareItem(vaultGuid, TACLTrusteeType.ttOrganization)
				: CreateTeamShareItem("044927FF-D489-11E1-A429-385E32E0CE67", TACLTrusteeType.ttUser);
		}

		static ProjectShareItem CreateTeamShareItem(string teamGuid, TACLTrusteeType trusteeType)
		{
			var acl = new ACLObject
			{
				TrusteeType = (int)trusteeType,
				TrusteeGUID = teamGuid,
				ObjectType = "Vault"
			};

			return new ProjectShareItem(acl)
			{
				Member = Share.GroupShareMember.CreateTeam(teamGuid),
				AccessRight = null
			};
		}

		/// <summary>
		/// Every organization item references the same static organizationACL instance, so a change
		/// to its Acl is seen by all of them.
		/// </summary>
		public static ProjectShareItem CreateOrganizationShareItem(string organizationName)
			=> new ProjectShareItem(organizationACL)
			{
				Member = Share.GroupShareMember.CreateOrganization(string.Empty, organizationName)
			};

		public ProjectShareItem(ACLObject acl)
		{
			Acl = acl;
		}

		public ProjectShareItem(Melnotro.Sdk.DxpAppServer.ProjectsProxy.DefaultAcl acl)
		{
			Acl = new ACLObject
			{
				AccessRights = (int)acl.AccessRights,
				ObjectType = "Vault",
				TrusteeGUID = acl.TrusteeGuid,
				TrusteeType = (int)acl.TrusteeType
			};
		}

		public ShareMember Member { get; init; }

		public AccessRights? AccessRight { get; set; }

		public bool CanEdit { get; set; }

		public DateTime LastModifiedAt { get; init; }

		/// <summary>
		/// Organization maps to 0, an owner user to 1, everyone-in-team to 2, a group to 3, and
		/// other users or unknown types to 4; Member must be set.
		/// </summary>
		public int Priority
		{
			get
			{
				return Member.MemberType switch
				{
					ShareProjectMemberType.Organization => 0,
					ShareProjectMemberType.User => Member.IsOwner ? 1 : 4,
					ShareProjectMemberType.EveryoneInTeam => 2,
					ShareProjectMemberType.Group => 3,
					_ => 4
				};
			}
		}

		public ACLObject Acl { get; }

		/// <summary>
		/// A null Member gives false; the group name compares ignoring case, so "administrators"
		/// also matches.
		/// </summary>
		public bool IsAdministratorGroup => Member is { MemberType: ShareProjectMemberType.Group } && Member.Name.Equals(AdministratorsGroupName, StringComparison.OrdinalIgnoreCase);

		private static readonly ACLObject organizationACL = new ACLObject { TrusteeType = (int)TACLTrusteeType.ttOrganization, TrusteeGUID = string.Empty, ObjectType = "Vault" };
	}
}
