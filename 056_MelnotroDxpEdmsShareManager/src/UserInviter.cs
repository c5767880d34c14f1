/*
 * Builds an invitation for one user to a project, or to a vault entity in the connected workspace,
 * and sends it through the invitation service client. InviteAsync creates the invite from the
 * invitation data's email and edit flag and from the enterprise vault's GUID, host name and HRID.
 * It then posts the invite under the portal session handle. Projects get an ADW.Project.Invite
 * carrying the project ID and name. Folders, items and revisions get an ADW.Invite whose entity
 * parameter name depends on the type.
 */
using Melnotro.Dxp.Edms.ShareManager.Managers;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.Common;
using Melnotro.Sdk.DxpAppServer.Contracts.InvitationService;
using Melnotro.Sdk.DxpAppServer.OutboundTrafficControl;
using Rt_EDMS;
using System;
using System.Threading.Tasks;

namespace Melnotro.Dxp.Edms.ShareManager
{
   internal class UserInviter
   {
      private const string ApiVersion = "unversioned";

      private readonly IEDM_UserInvitation userInviteData;
      private readonly TInviteEntityType entityType;
      private readonly string entityGUID;
      private readonly string entityHRID;

      private readonly InvitationServiceClient invitationClient;

      public UserInviter(IEDM_UserInvitation userInviteData, TInviteEntityType entityType, string entityGUID, string entityHRID, InvitationServiceClient invitationClient)
      {
         this.userInviteData = userInviteData;
         this.entityType = entityType;
         this.entityGUID = entityGUID;
         this.entityHRID = entityHRID;

         this.invitationClient = invitationClient;
      }

      /// <summary>
      /// A missing server manager or vault, or an unsupported entity type, throws before the
      /// service is called. ConfigureAwait(false) lets the continuation run off the captured
      /// context.
      /// </summary>
      public async Task InviteAsync()
      {
         DTOInvite invite = CreateInvite();

         // The invite is sent under the portal session handle, not the workspace session ID.
         string sessionId = DXP.GlobalVars.Portal.SessionHandle();
         await invitationClient.CreateInvite(sessionId, invite, false).ConfigureAwait(false);
      }

      /// <summary>
      /// Every parameter is sent as a name/value string, and the access right flags are sent as
      /// their integer value.
      /// </summary>
      private static DTOInvite CreateInviteForProject(string userEmail, string workspaceId, string workspaceUrl, string projectId, string projectName, AccessRight accessRights)
      {
         // ValidUntil is left null here, so this code sets no expiry on the invite.
         DTOInvite invite = new DTOInvite
         {
            InviteeEmail = userEmail,
            ValidUntil = null,
            Type = "ADW.Project.Invite",
         };
         invite.Parameters = new DTOInviteParameter[]
         {
            new DTOInviteParameter
            {
               Name = "WorkspaceId",
               Value = workspaceId,
            },
            new DTOInviteParameter
            {
               Name = "WorkspaceURL",
               Value = workspaceUrl,
            },
            new DTOInviteParameter
            {
               Name = "ProjectId",
               Value = projectId,
            },
            new DTOInviteParameter
            {
               Name = "ProjectName",
               Value = projectName,
            },
            new DTOInviteParameter
            {
               Name = "AccessRights",
               Value = ((int)accessRights).ToString(),
            },
         };

         return invite;
      }

      private static DTOInvite CreateInviteForEntity(string userEmail, string workspaceId, string workspaceUrl, string workspaceName, TInviteEntityType entityType, string entityId, AccessRight accessRights)
      {
         string entityIdParameterName;
         // The entity type chooses the parameter name that carries entityId; for example, a vault
         // item revision sends its ID as VaultRevisionId. Any other type, including a project,
         // throws ArgumentException.
         switch (entityType)
         {
            case TInviteEntityType.IETIT_VAULT_FOLDER:
               entityIdParameterName = "FolderId";
               break;
            case TInviteEntityType.IETIT_VAULT_ITEM:
               entityIdParameterName = "VaultItemId";
               break;
            case TInviteEntityType.IETIT_VAULT_ITEM_REVISION:
               entityIdParameterName = "VaultRevisionId";
               break;
            default:
               throw new ArgumentException($"Unsupported entity type {entityType}");
         }

         DTOInvite invite = new DTOInvite
         {
            InviteeEmail = userEmail,
            ValidUntil = null,
            Type = "ADW.Invite",
         };
         invite.Parameters = new DTOInviteParameter[]
         {
            new DTOInviteParameter
            {
               Name = "WorkspaceId",
               Value = workspaceId,
            },
            new DTOInviteParameter
            {
               Name = "WorkspaceURL",
               Value = workspaceUrl,
            },
            new DTOInviteParameter
            {
               Name = "WorkspaceName",
               Value = workspaceName,
            },
            new DTOInviteParameter
            {
               Name = entityIdParameterName,
               Value = entityId,
            },
            new DTOInviteParameter
            {
               Name = "AccessRights",
               Value = ((int)accessRights).ToString(),
            },
         };

         return invite;
      }

      private DTOInvite CreateInvite()
      {
         string email = userInviteData.GetEmail();
         IEDMS_Vault vaultController = GetConnectedWorkspace();
         string workspaceId = vaultController.GetVaultGUID();
         // A trailing slash is trimmed, so a host name ending in '/' is sent without it.
         string workspaceUrl = vaultController.GetHostName().TrimEnd('/');
         string workspaceName = vaultController.GetHRID();

         // Edit permission grants Read and Write combined as flags; otherwise only Read is
         // granted.
         AccessRight accessRights = userInviteData.GetCanEdit() ? AccessRight.Read | AccessRight.Write : AccessRight.Read;

         // Depending on the entity type, different DTOInvite object must be created
         return entityType == TInviteEntityType.IETIT_PROJECT
            ? CreateInviteForProject(email, workspaceId, workspaceUrl, entityGUID, entityHRID, accessRights)
            : CreateInviteForEntity(email, workspaceId, workspaceUrl, workspaceName, entityType, entityGUID, accessRights);
      }

      /// <summary>
      /// Both accessors throw InvalidOperationException instead of returning null, so CreateInvite
      /// can use the vault without null checks.
      /// </summary>
      private IEDMS_DXPServerManager DxpServerManager => DXP.Edms.GetDxpServerManager() ?? throw new InvalidOperationException("DXPServerManager is not available");

      private IEDMS_Vault GetConnectedWorkspace() => DxpServerManager.GetEnterpriseVault() ?? throw new InvalidOperationException("Workspace is not connected");
   }
}
