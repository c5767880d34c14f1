/*
 * Serves the project dialogs from server clients: project search and folder listings, add-project
 * validation, parameters, previews, sharing and design reviews. Each public method asks an
 * injected provider for a client when it runs, and several move blocking client calls onto the
 * thread pool with Task.Run. Reading shares turns ACL entries into ProjectShareItem objects. It
 * then fills their members from the workspace identity service first and the global identity
 * service second, and both passes change the same list. Writing shares applies an owner change,
 * removals, changes and additions in that order, and each member goes either through ACL calls or
 * through invite and revoke calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Dxp.Classes.Dto;
using Melnotro.Dxp.Classes.URL;
using Melnotro.Dxp.Classes.Utils;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.Interfaces.Dto.Share;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.Common;
using Melnotro.Sdk.DxpAppServer.Common.Constants;
using Melnotro.Sdk.DxpAppServer.IDSServiceProxy;
using Melnotro.Sdk.DxpAppServer.Projects;
using Melnotro.Sdk.DxpAppServer.ProjectsProxy;
using Melnotro.Sdk.DxpAppServer.ProjectsProxy.ServerExceptions;
using Melnotro.Sdk.DxpAppServer.SecurityServiceProxy;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;
using Melnotro.Sdk.DxpAppServer.Vaultv2Proxy.ServerExceptions;
using Project = Melnotro.ProjectDialogs.Interfaces.Dto.Project;
using Melnotro.ProjectDialogs.SYRINEX.Clients;
using Melnotro.ProjectDialogs.Interfaces.Mappers;
using Melnotro.ProjectDialogs.SYRINEX.Utils;
using Melnotro.DesignReview.Dto;
using Melnotro.DesignReview;
using Melnotro.Dxp.Classes;
using Melnotro.ProjectDialogs.Interfaces.Enums;
using Melnotro.DesignReview.Utils;

namespace Melnotro.ProjectDialogs.SYRINEX
{
    /// <summary>
    /// Keeps no per-call state in fields. Every method gets its client from the injected providers
    /// at the moment it runs, rather than keeping one from an earlier call.
    /// </summary>
    internal class ProjectProvider : IProjectsProvider
    {
        /// <summary>
        /// Two identity-service providers are used. The workspace one resolves tenant user and
        /// group GUIDs. The global one resolves the GlobalUserGuid values that FillOutShareUser
        /// copies into members.
        /// </summary>
        private readonly IdsClientWorkspaceProvider idsClientWorkspace;
        private readonly IdsClientGlobalProvider idsClientGlobalProvider;
        private readonly ProjectsClientProvider clientProvider;
        private readonly VaultClientProvider vaultClientProvider;
        private readonly IProjectTypeMapper projectTypeMapper;
        /// <summary>
        /// Supplies the feature flags that pick code paths, plus the global session id and the
        /// current user GUID. The flags cover change owner, organizations, converted public ACL,
        /// WIP sharing and advanced sharing.
        /// </summary>
        private readonly IActiveConnectionProvider connectionProvider;
        private readonly ISessionProvider sessionProvider;
        private readonly IShareManagerProvider shareManager;
        
        public ProjectProvider(IdsClientWorkspaceProvider idsClientWorkspace,
            IdsClientGlobalProvider idsClientGlobalProvider,
            ProjectsClientProvider clientProvider,
            VaultClientProvider vaultClientProvider,
            IProjectTypeMapper projectTypeMapper,
            IActiveConnectionProvider connectionProvider,
            ISessionProvider sessionProvider,
            IShareManagerProvider shareManager)
        {
            this.idsClientWorkspace = idsClientWorkspace;
            this.idsClientGlobalProvider = idsClientGlobalProvider;
            this.clientProvider = clientProvider;
            this.vaultClientProvider = vaultClientProvider;
            this.projectTypeMapper = projectTypeMapper;
            this.connectionProvider = connectionProvider;
            this.sessionProvider = sessionProvider;
            this.shareManager = shareManager;
        }

        /// <summary>
        /// The client is fetched on the calling thread, and only the search itself runs on the
        /// thread pool. DoFindProjects chooses between server-side paging and local filtering based
        /// on args.
        /// </summary>
        public Task<FindProjectsResult> FindProjectsAsync(FindProjectsArgs args)
        {
            var client = clientProvider.GetClient();

            return Task.Run(() => DoFindProjects(client, args));
        }

        public Task<List<Project>> GetProjectsInFolderAsync(string folderGuid)
        {
            // The check runs before Task.Run, so a null GUID throws straight to the caller instead
            // of faulting the returned task.
            if (folderGuid == null)
            {
                throw new ArgumentNullException(nameof(folderGuid));
            }
            var client = clientProvider.GetClient();
            var vaultClient = vaultClientProvider.GetClient();

            return Task.Run(() => GetProjectsInFolder(client, vaultClient, folderGuid));
        }

        public async Task<List<Project>> GetProjectsInFoldersAsync(IEnumerable<string> folderGuids)
        {
            // This method is async, so the ArgumentNullException is stored in the returned task
            // and only surfaces on await. GetProjectsInFolderAsync, by contrast, throws
            // synchronously.
            if (folderGuids == null)
            {
                throw new ArgumentNullException(nameof(folderGuids));
            }
            var client = clientProvider.GetClient();
            var vaultClient = vaultClientProvider.GetClient();

            return await Task.Run(() => GetProjectsInFolders(client, vaultClient, folderGuids));
        }

        /// <summary>
        /// Only tests whether the provider returned a client object. No request reaches the server.
        /// </summary>
        public bool CheckConnection()
        {
            var projectClient = clientProvider.GetClient();

            return projectClient != null;
        }

        public ManagedProjectParameter[] GetProjectParameters(string projectGuid)
        {
            var client = clientProvider.GetClient();
            // Each raw parameter row goes through the PJS_PROJECTPARAMETER overload of
            // ConvertToDto, which casts the numeric source to ProjectParameterSource.
            return client.GetProjectParameters(projectGuid).Select(ConvertToDto).ToArray();
        }

        /// <summary>
        /// createdByGuid is only used to mark the owner when the server lacks change-owner support.
        /// With that support, owners come from Owner trustee entries in the ACL.
        /// </summary>
        public async Task<List<ProjectShareItem>> GetProjectSharesAsync(string projectGuid, string createdByGuid)
        {
            var shares = new List<ProjectShareItem>();
            // HashSets drop repeated GUIDs, so an identity named by several ACL entries is queried
            // only once.
            var listOfUserGuids = new HashSet<string>();
            var listOfGroupGuids = new HashSet<string>();
            var listOfExternalUserGuids = new HashSet<string>();
            // The same flag chooses the ACL request variant in GetProjectShareData and controls
            // how CreateShareMember decides ownership.
            var changeOwnerSupport = connectionProvider.IsShareChangeOwnerSupport;
            var projectShareData = await GetProjectShareData(projectGuid, changeOwnerSupport);
            if (projectShareData.Acl != null)
            {
                foreach (var acl in projectShareData.Acl)
                {
                    var shareItem = CreateShareItem(acl, false, createdByGuid, changeOwnerSupport);
                    // CreateShareMember returns null for organization or vault entries it hides
                    // under converted public ACL support. Those entries are dropped here and never
                    // looked up.
                    if (shareItem.Member != null)
                    {
                        shares.Add(shareItem);
                        // Members of any type other than User or Group stay in the list but get no
                        // GUID lookup.
                        switch (shareItem.Member.MemberType)
                        {
                            case ShareProjectMemberType.User:
                                listOfUserGuids.Add(shareItem.Member.Id);
                                break;
                            case ShareProjectMemberType.Group:
                                listOfGroupGuids.Add(shareItem.Member.Id);
                                break;
                        }
                    }
                }
            }

            if (projectShareData.ExternalAcl != null)
            {
                foreach (var externalAcl in projectShareData.ExternalAcl)
                {
                    // External entries are built with isExternalUser set to true. Every one of
                    // their member ids goes to the global lookup, whatever the member type.
                    var shareItem = CreateShareItem(externalAcl, true, createdByGuid, changeOwnerSupport);
                    if (shareItem.Member != null)
                    {
                        shares.Add(shareItem);
                        listOfExternalUserGuids.Add(shareItem.Member.Id);
                    }
                }
            }

            // Workspace users must be resolved before anything else, because FillOutShareUser
            // copies each user's GlobalUserGuid into Member.GlobalId. The sharesOfMapUser
            // selection on the next lines depends on those GlobalId values, so this step cannot
            // join the tasks below.
            await FillOutUsers(listOfUserGuids.ToArray(), shares);

            var sharesOfMapUser = shares.Where(s => !string.IsNullOrEmpty(s.Member.GlobalId)).ToList();

            // For example, a workspace user whose identity record carries GlobalUserGuid G lands
            // in this list, and G is added to the global lookup. The global details can then
            // overwrite the workspace ones for that member.
            sharesOfMapUser.ForEach(map =>
            {
                // UseGlobalIds is set before the global query runs, so it stays true even when the
                // global service returns no record for that GlobalId.
                map.Member.UseGlobalIds = true;
                listOfExternalUserGuids.Add(map.Member.GlobalId);
            });

            // Group names are looked up first and global user details after them, because the
            // global pass may remove entries from the shares list. This only happens after the
            // workspace user pass above has finished.
            var fillOutGroupsTask = Task.Run(() => FillOutGroups(listOfGroupGuids.ToArray(), shares));
            await fillOutGroupsTask;
            // sharesOfMapUser is passed so that a global record matching a mapped member fills
            // that member. The item whose Member.Id equals the global id is then removed, which
            // collapses an external ACL entry for the same person into the workspace entry.
            var fillOutExternalUserTask = Task.Run(() => FillOutExternalUsers(listOfExternalUserGuids.ToArray(), sharesOfMapUser, shares));
            // Awaiting the already finished groups task again costs nothing, and any exception
            // from either task surfaces here.
            await Task.WhenAll(fillOutGroupsTask, fillOutExternalUserTask);

            return shares;
        }

        /// <summary>
        /// Without change-owner support, the plain GetAclAsync call is used and only the
        /// organization flag is sent. Otherwise an options request also asks for owners and
        /// converted public ACL entries.
        /// </summary>
        private Task<ProjectShareData> GetProjectShareData(string projectGuid, bool requestAclOptionsSupport)
        {
            var clientProj = clientProvider.GetClient();
            var includeOrganizations = connectionProvider.IsShareToOrganizationSupport;
            if (!requestAclOptionsSupport)
            {
                return clientProj.GetAclAsync(projectGuid, includeOrganizations);
            }
            // The caller passes IsShareChangeOwnerSupport as requestAclOptionsSupport, so reaching
            // this branch means IncludeOwners is read from the same flag that was true a moment
            // earlier.
            var options = new AclRequestOptions
            {
                IncludeOrganizations = includeOrganizations,
                IncludeOwners = connectionProvider.IsShareChangeOwnerSupport,
                ConvertPublicAcl = connectionProvider.IsConvertedPublicAclSupport
            };
            return clientProj.GetAclWithOptionsAsync(projectGuid, options);
        }

        /// <summary>
        /// Project name, vault folder and repository path are always sent for validation, even when
        /// null or empty. The repository GUID is added only when it is non-empty.
        /// </summary>
        public async Task<ValidationResultAddProject> ValidateAddProjectAsync(string projectName, string vaultFolder, string repositoryGuid, string repositoryPath)
        {
            var client = clientProvider.GetClient();
            var validationParameters = new List<ProjectValidationParameter>
            {
                new ProjectValidationParameter { Name = ProjectsConstants.Hrid, Value = projectName },
                new ProjectValidationParameter { Name = ProjectsConstants.VaultFolderPathParam, Value = vaultFolder },
                new ProjectValidationParameter { Name = ProjectsConstants.RepositoryPath, Value = repositoryPath }
            };
            if (!string.IsNullOrEmpty(repositoryGuid))
            {
                validationParameters.Add(new ProjectValidationParameter { Name = ProjectsConstants.RepositoryGuid, Value = repositoryGuid });
            }
            var result = await client.AddProjectValidationAsync(validationParameters.ToArray());
            // On success, no suggestions are read. On failure, each suggestion is looked up by
            // parameter name in outParameters, and any of the three may come back null when the
            // server offers none.
            if (result.Body.AddProjectValidationResult)
            {
                return new ValidationResultAddProject { ValidationResult = true };
            }

            var suggestionHrid = GetSuggestionValueByParamName(result.Body.outParameters, ProjectsConstants.Hrid);
            var suggestionFolderPath = GetSuggestionValueByParamName(result.Body.outParameters, ProjectsConstants.VaultFolderPathParam);
            var suggestionRepositoryPath = GetSuggestionValueByParamName(result.Body.outParameters, ProjectsConstants.RepositoryPath);
            return new ValidationResultAddProject { ValidationResult = false, SuggestionProjectName = suggestionHrid, SuggestionFolderPath = suggestionFolderPath, SuggestionRepositoryPath = suggestionRepositoryPath };
        }

        /// <summary>
        /// The steps run one after another in a fixed order: ownership, removals, changes,
        /// additions. A null or empty array skips its step, and an empty newOwnerGuid skips the
        /// ownership change. An exception in one step stops the steps after it.
        /// </summary>
        public async Task ShareProjectAsync(string projectGuid,
            string note,
            ProjectShareItem[] newMembers,
            ProjectShareItem[] changedMembers,
            ProjectShareItem[] removedMembers,
            string newOwnerGuid)
        {
            var clientProj = clientProvider.GetClient();

            if (!string.IsNullOrEmpty(newOwnerGuid))
            {
                await ChangeOwnershipAsync(projectGuid, newOwnerGuid, clientProj);
            }

            // Writing ?.Any() == true makes a null array behave like an empty one.
            if (removedMembers?.Any() == true)
            {
                await RemoveSharesAsync(projectGuid, removedMembers, clientProj);
            }

            if (changedMembers?.Any() == true)
            {
                await ChangeSharesAsync(projectGuid, note, changedMembers, clientProj);
            }

            if (newMembers?.Any() == true)
            {
                await AddSharesAsync(projectGuid, note, newMembers, clientProj);
            }
        }

        private Task ChangeOwnershipAsync(string projectGuid, string newOwnerGuid, ProjectsClientSM clientProj)
        {
            return clientProj.ChangeOwnershipAsync(projectGuid, newOwnerGuid);
        }

        /// <summary>
        /// Tenant members get one AddSharingAsync call each, reusing the rights already in their
        /// Acl. Non-tenant users are invited in one batch, but only when WIP sharing is supported;
        /// otherwise they, and non-tenant groups in every case, are left out.
        /// </summary>
        private async Task AddSharesAsync(string projectGuid, string note, ProjectShareItem[] newMembers, ProjectsClientSM clientProj)
        {
            foreach (var share in newMembers.Where(r => r.Member.IsTenantMember))
            {
                var objectAcl = new Sdk.DxpAppServer.Projects.ACLObject
                {
                    ObjectGUID = projectGuid,
                    AccessRights = share.Acl.AccessRights,
                    TrusteeGUID = share.Member.Id,
                    TrusteeType = share.Acl.TrusteeType,
                    ObjectType = share.Acl.ObjectType
                };
                await clientProj.AddSharingAsync(objectAcl);
            }

            if (connectionProvider.IsWipSharingSupport)
            {
                // Invite rights come from CanEdit through GetAccessRights: 15 when the member can
                // edit, 1 otherwise.
                var userShare = newMembers.Where(r => !r.Member.IsTenantMember && r.Member.MemberType == ShareProjectMemberType.User)
                    .Select(m => new UserShare
                    {
                        UserName = m.Member.UserName,
                        AccessRights = GetAccessRights(m.CanEdit)
                    }).ToArray();

                if (userShare.Any())
                {
                    await clientProj.PublishProjectWithInviteExAsync(connectionProvider.GlobalSessionId, projectGuid, userShare, note);
                }
            }
        }

        /// <summary>
        /// Changed internal tenant members are rewritten with AddSharingAsync. The rights come from
        /// the edited AccessRight, not the rights stored in Acl, and a null AccessRight becomes 0
        /// through GetValueOrDefault.
        /// </summary>
        private async Task ChangeSharesAsync(string projectGuid, string note, ProjectShareItem[] changedMembers, ProjectsClientSM clientProj)
        {
            foreach (var member in changedMembers.Where(r => r.Member.IsTenantMember && !r.Member.IsExternalUser))
            {
                var objectAcl = new Sdk.DxpAppServer.Projects.ACLObject
                {
                    ObjectGUID = projectGuid,
                    AccessRights = (int)member.AccessRight.GetValueOrDefault(),
                    TrusteeGUID = member.Member.Id,
                    TrusteeType = member.Acl.TrusteeType,
                    ObjectType = member.Acl.ObjectType
                };
                await clientProj.AddSharingAsync(objectAcl);
            }

            // External tenant users are updated by publishing again with an invite. Each is named
            // by UserName, or by Email when UserName is empty.
            var externalUsers = changedMembers.Where(r => r.Member.IsTenantMember && r.Member.IsExternalUser).ToList();

            if (externalUsers.Any())
            {
                var userShare = externalUsers.Select(u => new UserShare
                {
                    UserName = string.IsNullOrEmpty(u.Member.UserName) ? u.Member.Email : u.Member.UserName,
                    AccessRights = GetAccessRights(u.CanEdit)
                }).ToArray();

                if (userShare.Any())
                {
                    await clientProj.PublishProjectWithInviteExAsync(connectionProvider.GlobalSessionId, projectGuid, userShare, note);
                }
            }

            // Only the first Everyone item counts. A null AccessRight revokes public access, View
            // publishes to Everyone with an empty note, and any other value sends nothing.
            var userSharesForOtherMembers = changedMembers.Where(m => m.Member.MemberType == ShareProjectMemberType.Everyone).ToList();
            var sharedPublic = userSharesForOtherMembers.FirstOrDefault();
            if (sharedPublic != null)
            {
                switch (sharedPublic.AccessRight)
                {
                    case null:
                        var share = new RevokedShare
                        {
                            TrusteeType = (int)ShareProjectMemberType.Everyone
                        };
                        await clientProj.WIPRevokeAccessExAsync(connectionProvider.GlobalSessionId, projectGuid, new[] { share });
                        break;
                    case AccessRights.View:
                        var userShare = new UserShare
                        {
                            TrusteeType = (int)ShareProjectMemberType.Everyone
                        };
                        await clientProj.PublishProjectWithInviteExAsync(connectionProvider.GlobalSessionId, projectGuid, new[] { userShare }, string.Empty);
                        break;
                }
            }
        }

        /// <summary>
        /// Members that are not external are deleted by sending back the ACL they were read with.
        /// External members are revoked by their ACL trustee GUID, and only when WIP sharing is
        /// supported.
        /// </summary>
        private async Task RemoveSharesAsync(string projectGuid, ProjectShareItem[] removedMembers, ProjectsClientSM clientProj)
        {
            foreach (var share in removedMembers.Where(r => !r.Member.IsExternalUser))
            {
                var objectAcl = new Sdk.DxpAppServer.Projects.ACLObject
                {
                    ObjectGUID = projectGuid,
                    AccessRights = share.Acl.AccessRights,
                    TrusteeGUID = share.Member.Id,
                    TrusteeType = share.Acl.TrusteeType,
                    ObjectType = share.Acl.ObjectType
                };
                await clientProj.DeleteSharingAsync(objectAcl);
            }

            if (connectionProvider.IsWipSharingSupport)
            {
                var rolesToRemove = removedMembers.Where(r => r.Member.IsExternalUser).Select(s => s.Acl.TrusteeGUID).ToArray();
                if (rolesToRemove.Any())
                {
                    await clientProj.WIPRevokeAccessAsync(connectionProvider.GlobalSessionId, projectGuid, rolesToRemove);
                }
            }
        }

        /// <summary>
        /// Builds its own client from the given URL and token instead of using clientProvider. The
        /// revoke and grant calls still pass the global session id from connectionProvider. Removed
        /// members are revoked by Member.Id first, then new and changed members are granted in a
        /// single batch.
        /// </summary>
        public async Task WIPShareProjectAsync(string projectServiceUrl, string token, string projectGuid, string note, ProjectShareItem[] newMembers, ProjectShareItem[] changedMembers, ProjectShareItem[] removedMembers)
        {
            var clientProj = new ProjectsClientSM(projectServiceUrl)
            {
                SessionID = token
            };
            if (removedMembers?.Any() == true)
            {
                var rolesToRemove = removedMembers.Select(s => s.Member.Id).ToArray();
                if (rolesToRemove.Any())
                {
                    await clientProj.WIPRevokeAccessAsync(connectionProvider.GlobalSessionId, projectGuid, rolesToRemove);
                }
            }

            var shares = new List<UserShare>();
            shares.AddRange(GetUserShares(newMembers));
            shares.AddRange(GetUserShares(changedMembers));
            if (shares.Any())
            {
                await clientProj.WIPGrantAccessWithInviteAsync(connectionProvider.GlobalSessionId, projectGuid, shares.ToArray(), note);
            }
        }

        /// <summary>
        /// A null input yields an empty list, so both AddRange calls in WIPShareProjectAsync accept
        /// null arrays. The Select is lazy and is enumerated by AddRange.
        /// </summary>
        private IEnumerable<UserShare> GetUserShares(IEnumerable<ProjectShareItem> shareItems)
        {
            if (shareItems == null)
            {
                return new List<UserShare>();
            }

            return shareItems.Select(u => new UserShare
            {
                UserName = string.IsNullOrEmpty(u.Member.UserName) ? u.Member.Email : u.Member.UserName,
                UserGuid = u.Member.Id,
                AccessRights = GetAccessRights(u.CanEdit)
            });
        }

        /// <summary>
        /// Maps the edit flag to the two rights values this class writes, 15 and 1. CreateShareItem
        /// applies the reverse test and sets CanEdit only when the rights equal 15.
        /// </summary>
        private int GetAccessRights(bool canEdit)
        {
            if (!canEdit)
            {
                return 1;
            }
            else
            {
                return 15;
            }
        }

        /// <summary>
        /// A null or empty GUID array skips the service call. sharesOfMapUser is passed as null, so
        /// each returned user is matched by Member.Id only and gets its workspace-guest flag set.
        /// </summary>
        private async Task FillOutUsers(string[] userGuids, List<ProjectShareItem> shareItems)
        {
            if (userGuids != null && userGuids.Any())
            {
                var users = await idsClientWorkspace.QueryUserByGuids(userGuids);
                FillOutShareUser(users, null, shareItems);
            }
        }

        /// <summary>
        /// The requested GUIDs are passed on along with the results, because FillOutShareGroups
        /// matches each one against the GroupId property of the returned records.
        /// </summary>
        private async Task FillOutGroups(string[] groupGuids, List<ProjectShareItem> shareItems)
        {
            if (groupGuids != null && groupGuids.Any())
            {
                var groups = await idsClientWorkspace.QueryGroupByGuids(groupGuids);
                FillOutShareGroups(groupGuids, shareItems, groups);
            }
        }

        /// <summary>
        /// Queries the global identity service. The mapped items are passed in so that a match on
        /// GlobalId takes priority over a match on Member.Id.
        /// </summary>
        private async Task FillOutExternalUsers(string[] userGuids, List<ProjectShareItem> sharesOfMapUser, List<ProjectShareItem> shareItems)
        {
            if (userGuids != null && userGuids.Any())
            {
                var users = await idsClientGlobalProvider.QueryUserByGuids(userGuids);
                FillOutShareUser(users, sharesOfMapUser, shareItems);
            }
        }

        /// <summary>
        /// Each returned group record is a list of name/value pairs. The record whose GroupId value
        /// matches the GUID under SameText supplies the Name value.
        /// </summary>
        private void FillOutShareGroups(string[] groupGuids, List<ProjectShareItem> shareItems, IDSAssets groups)
        {
            if (groupGuids.Length == 0)
            {
                return;
            }

            foreach (var groupGuid in groupGuids)
            {
                var groupParams = groups.FirstOrDefault(g => g.Any(ge => ge.Name.SameText("GroupId") && ge.Value.SameText(groupGuid)));
                if (groupParams != null)
                {
                    var groupName = groupParams.FirstOrDefault(g => g.Name.SameText("Name"))?.Value;
                    if (!string.IsNullOrEmpty(groupName))
                    {
                        // Only the first item with that Member.Id is renamed. A missing record or
                        // an empty Name leaves the member's current name as it is.
                        var share = shareItems.FirstOrDefault(s => s.Member.Id.SameText(groupGuid));
                        if (share != null)
                        {
                            share.Member.Name = groupName;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each returned user is first matched against the mapped items by GlobalId. On a match,
        /// that member takes these details and every item whose Member.Id equals the returned id is
        /// removed. Otherwise the first item with a matching Member.Id is filled in.
        /// </summary>
        private void FillOutShareUser(IDS_User[] users, List<ProjectShareItem> sharesOfMapUser, List<ProjectShareItem> shareItems)
        {
            if (users != null && users.Any())
            {
                foreach (var idsUser in users)
                {
                    var user = new IDSUser(idsUser);
                    {
                        var foundShareOfMapUser = sharesOfMapUser?.FirstOrDefault(u => u.Member.GlobalId.SameText(idsUser.UserId));
                        if (foundShareOfMapUser != null)
                        {
                            FillOutShareUser(foundShareOfMapUser.Member, user);
                            // The mapped item itself stays, because its Member.Id is the workspace
                            // GUID and not the global one. For example, mapped member W with
                            // GlobalId G keeps its item, while an external item with Id G is
                            // removed.
                            shareItems.RemoveAll(share => share.Member.Id.SameText(user.UserId));
                        }
                        else
                        {
                            var shareUser = shareItems.FirstOrDefault(s => s.Member.Id.SameText(idsUser.UserId));
                            if (shareUser != null)
                            {
                                FillOutShareUser(shareUser.Member, user);
                                // The guest flag is set only on this path. Members filled through
                                // a GlobalId match keep whatever guest flag they already had.
                                shareUser.Member.AsWorkspaceGuest(user.IsWorkspaceGuest);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Display fields are always overwritten from the identity record. GlobalId is copied only
        /// when the record carries a non-empty GlobalUserGuid, so a record without one never clears
        /// a GlobalId set earlier.
        /// </summary>
        private void FillOutShareUser(ShareMember shareUser, IDSUser user)
        {
            shareUser.Email = user.Email;
            shareUser.FirstName = user.FirstName;
            shareUser.LastName = user.LastName;
            shareUser.UserName = user.UserName;
            shareUser.DefaultIconBrush = user.DefaultAvatarBrush;
            shareUser.ProfilePictureName = user.ProfilePictureName;
            var globalId = user.GlobalUserGuid;
            if (!string.IsNullOrEmpty(globalId))
            {
                shareUser.GlobalId = globalId;
            }
        }

        /// <summary>
        /// The raw integer rights are cast to AccessRights unchanged, and CanEdit is true only for
        /// the value 15. Member is null when CreateShareMember hides the entry, and callers drop
        /// such items.
        /// </summary>
        private ProjectShareItem CreateShareItem(ACLObject acl, bool isExternalUser, string createdByGUID, bool changeOwnerSupport)
        {
            return new ProjectShareItem(acl)
            {
                AccessRight = (AccessRights)acl.AccessRights,
                CanEdit = acl.AccessRights == 15,
                LastModifiedAt = acl.LastModifiedAt,
                Member = CreateShareMember(acl, isExternalUser, createdByGUID, changeOwnerSupport)
            };
        }

        /// <summary>
        /// Default ACL entries already carry typed AccessRights and no modification time. CanEdit
        /// is true only for FullEdit.
        /// </summary>
        private ProjectShareItem CreateShareItem(DefaultAcl acl, bool isExternalUser, string createdByGUID)
        {
            return new ProjectShareItem(acl)
            {
                AccessRight = acl.AccessRights,
                CanEdit = acl.AccessRights == AccessRights.FullEdit,
                Member = CreateShareMember(acl, isExternalUser, createdByGUID)
            };
        }

        /// <summary>
        /// Unlike the ACLObject overload, this one has no Owner trustee case, and user members are
        /// never marked as owner.
        /// </summary>
        private ShareMember CreateShareMember(DefaultAcl acl, bool isExternalUser, string createdByGUID)
        {
            switch (acl.TrusteeType)
            {
                case AclTrusteeType.Organization:
                    // With converted public ACL support, an organization entry is shown only when
                    // the trustee is the current vault, as a team, or the server organization. Any
                    // other trustee returns null and the caller drops it. Without that support,
                    // every organization entry is shown.
                    if (connectionProvider.IsConvertedPublicAclSupport)
                    {
                        if (acl.TrusteeGuid.SameText(connectionProvider.VaultGuid))
                        {
                            return GroupShareMember.CreateTeam(acl.TrusteeGuid);
                        }
                        else if (acl.TrusteeGuid.SameText(connectionProvider.ServerOrganizationGuid))
                        {
                            return GroupShareMember.CreateOrganization(acl.TrusteeGuid);
                        }
                        else
                        {
                            return null;
                        }
                    }
                    return GroupShareMember.CreateOrganization(acl.TrusteeGuid);
                case AclTrusteeType.Vault:
                    // Under converted public ACL support, vault trustees are hidden. The vault
                    // then shows up only through an organization entry whose trustee matches
                    // VaultGuid.
                    if (connectionProvider.IsConvertedPublicAclSupport)
                    {
                        return null;
                    }
                    return GroupShareMember.CreateTeam(acl.TrusteeGuid);
                case AclTrusteeType.User:
                    return new UserShareMember(acl.TrusteeGuid)
                    {
                        IsYou = IsYou(acl.TrusteeGuid),
                        IsExternalUser = isExternalUser,
                    }.AsTenantMember();
                case AclTrusteeType.Workspace:
                    return GroupShareMember.CreateWorkspaceGroup(acl.TrusteeGuid);
                default:
                    // An unknown trustee type throws, which faults the whole load of the share
                    // list instead of skipping the one entry.
                    throw new ArgumentOutOfRangeException();
            }
        }

        private ShareMember CreateShareMember(ACLObject acl, bool isExternalUser, string createdByGUID, bool changeOwnerSupport)
        {
            // The integer TrusteeType is cast to TACLTrusteeType. Organization and vault entries
            // are handled exactly as in the DefaultAcl overload.
            switch ((TACLTrusteeType)acl.TrusteeType)
            {
                case TACLTrusteeType.Organization:
                    if (connectionProvider.IsConvertedPublicAclSupport)
                    {
                        if (acl.TrusteeGUID.SameText(connectionProvider.VaultGuid))
                        {
                            return GroupShareMember.CreateTeam(acl.TrusteeGUID);
                        }
                        else if (acl.TrusteeGUID.SameText(connectionProvider.ServerOrganizationGuid))
                        {
                            return GroupShareMember.CreateOrganization(acl.TrusteeGUID);
                        }
                        else
                        {
                            return null;
                        }
                    }
                    return GroupShareMember.CreateOrganization(acl.TrusteeGUID);
                case TACLTrusteeType.Vault:
                    if (connectionProvider.IsConvertedPublicAclSupport)
                    {
                        return null;
                    }
                    return GroupShareMember.CreateTeam(acl.TrusteeGUID);
                // Without change-owner support, the owner is inferred by flagging the user whose
                // GUID equals createdByGUID. With that support, only Owner trustee entries become
                // owners.
                case TACLTrusteeType.User:
                    return new UserShareMember(acl.TrusteeGUID)
                    {
                        IsYou = IsYou(acl.TrusteeGUID),
                        IsExternalUser = isExternalUser,
                    }.AsTenantMember().AsOwner(!changeOwnerSupport && acl.TrusteeGUID.SameText(createdByGUID));
                case TACLTrusteeType.Workspace:
                    return GroupShareMember.CreateWorkspaceGroup(acl.TrusteeGUID);
                // Owner entries arrive when GetProjectShareData asks for owners, and they are
                // always flagged as owner.
                case TACLTrusteeType.Owner:
                    return new UserShareMember(acl.TrusteeGUID)
                    {
                        IsYou = IsYou(acl.TrusteeGUID),
                        IsExternalUser = isExternalUser,
                    }.AsTenantMember().AsOwner(true);
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Compares with SameText against the connection's current user GUID, and marks the
        /// signed-in user among the members.
        /// </summary>
        private bool IsYou(string userGuid)
        {
            return connectionProvider.GetUserGuid().SameText(userGuid);
        }

        /// <summary>
        /// The blocking preview download runs on the thread pool with an empty second argument, and
        /// the raw bytes are returned as they are.
        /// </summary>
        public async Task<byte[]> GetPreviewImageAsync(string projectGuid)
        {
            var client = clientProvider.GetClient();

            var file = await Task.Run(() => client.GetWIPPreviewFile(projectGuid, string.Empty));
            return file.Data;
        }

        /// <summary>
        /// Maps the extended project record, including creator, modifier and permission fields. A
        /// null record maps to null.
        /// </summary>
        private Project ConvertToDto(ProjectExt project)
        {
            if (project == null) return null;

            var projectName = project.NAME;
            // An empty name, or one exactly equal to this fixed string, is replaced by the HRID,
            // so the display name falls back to the human-readable id.
            if (string.IsNullOrEmpty(projectName) || projectName == "NameC623975962814A5FAAD7FA1CD85DA0DB")
            {
                projectName = project.HRID;
            }

            return new Project
            {
                GUID = project.GUID,
                HRID = project.HRID,
                NAME = projectName,
                DESCRIPTION = project.DESCRIPTION,
                LASTMODIFIEDAT = project.LASTMODIFIEDAT,
                CreatorFirstName = project.CreatorFirstName,
                CreatorLastName = project.CreatorLastName,
                CreatorUserName = project.CreatorUserName,
                ModifiedByFirstName = project.ModifiedByFirstName,
                ModifiedByLastName = project.ModifiedByLastName,
                ModifiedByUserName = project.ModifiedByUserName,
                REPOSITORYGUID = project.REPOSITORYGUID,
                REPOSITORYPATH = project.REPOSITORYPATH,
                PROJECTTYPE = project.PROJECTTYPE,
                CREATEDAT = project.CREATEDAT,
                CREATEDBYGUID = project.CREATEDBYGUID,
                LASTMODIFIEDBYGUID = project.LASTMODIFIEDBYGUID,
                ACCESSTYPE = project.ACCESSTYPE,
                SOURCEPROJECTGUID = project.SOURCEPROJECTGUID,
                SHARINGCONTROL = project.SHARINGCONTROL,
                CanShare = project.CanShare,
                CanDownload = project.CanDownload,
                CanEdit = project.CanEdit,
                CanUpdateSharingControl = project.CanUpdateSharingControl,
                Parameters = project.Parameters.Select(param => ConvertToDto(param)).ToArray(),

                Type = projectTypeMapper.ToEnum(project.PROJECTTYPE)
            };
        }

        /// <summary>
        /// Sets FolderGuid on the result directly, so the project must not be null.
        /// GetProjectsFromItems meets this, because its dictionary keys come from project.GUID,
        /// which would throw on a null project before reaching here.
        /// </summary>
        private Project ConvertToDto(ProjectExt project, string folderGuid)
        {
            var res = ConvertToDto(project);
            res.FolderGuid = folderGuid;

            return res;
        }

        /// <summary>
        /// Maps the basic project record, which has no creator, modifier or permission fields.
        /// Those stay at their defaults, and NAME gets no HRID fallback.
        /// </summary>
        private Project ConvertToDto(Melnotro.Sdk.DxpAppServer.Projects.Project project)
        {
            if (project == null) return null;

            return new Project
            {
                GUID = project.GUID,
                HRID = project.HRID,
                NAME = project.NAME,
                DESCRIPTION = project.Description,
                LASTMODIFIEDAT = project.LastModifiedAt,
                REPOSITORYGUID = project.RepositoryGUID,
                REPOSITORYPATH = project.RepositoryPath,
                PROJECTTYPE = project.ProjectType,
                CREATEDAT = project.CreatedAt,
                CREATEDBYGUID = project.CreatedByGUID,
                LASTMODIFIEDBYGUID = project.LastModifiedByGUID,
                ACCESSTYPE = project.AccessType,
                SOURCEPROJECTGUID = project.SOURCEPROJECTGUID,
                Parameters = project.Parameters.Select(param => ConvertToDto(param)).ToArray(),

                Type = projectTypeMapper.ToEnum(project.ProjectType)
            };
        }

        /// <summary>
        /// The numeric PARAMETERSOURCE is cast to ProjectParameterSource as it is, with no range
        /// check.
        /// </summary>
        private ManagedProjectParameter ConvertToDto(PJS_PROJECTPARAMETER param)
        {
            return new ManagedProjectParameter
            {
                ObjectGuid = param.OBJECTGUID,
                ParameterName = param.PARAMETERNAME,
                ParameterSource = (ProjectParameterSource)param.PARAMETERSOURCE,
                ParameterValue = param.PARAMETERVALUE
            };
        }

        /// <summary>
        /// Fetches every project in one call, then walks the vault items in their own order. The
        /// result keeps that order, and each project carries its item's folder GUID. Items with no
        /// matching project are skipped.
        /// </summary>
        private List<Project> GetProjectsFromItems(ProjectsClient client, VaultItemList projectItems)
        {
            var res = new List<Project>();

            var guids = new ArrayOfString();
            guids.AddRange(projectItems.Select(item => item.GUID));

            // Keys ignore case, so item GUIDs match whatever the casing. Two returned projects
            // whose GUIDs differ only in case would make ToDictionary throw an ArgumentException.
            var projects = client.GetProjectsExtByGuids(guids).ToDictionary(project => project.GUID, project => project, StringComparer.OrdinalIgnoreCase);

            foreach (var item in projectItems)
            {
                if (projects.TryGetValue(item.GUID, out var project))
                {
                    res.Add(ConvertToDto(project, item.FolderGUID));
                }
            }

            return res;
        }

        /// <summary>
        /// With server search, filtering, paging and ordering happen on the server, and TotalCount
        /// is the server's total, which can exceed one page. Otherwise every project is fetched and
        /// filtered here with no paging or ordering, and TotalCount is the number of matches.
        /// </summary>
        private FindProjectsResult DoFindProjects(ProjectsClient client, FindProjectsArgs args)
        {
            FindProjectsResult result;

            if (args.IsServerSearchSupported)
            {
                var searchParams = new ProjectsSearchParams
                {
                    Filter = args.Filter,
                    StartIndex = args.StartIndex,
                    CountPerPage = args.CountPerPage,
                    OrderByAsc = args.OrderByAsc,
                    OrderByField = args.OrderBy,
                    IncludeAccessRights = true
                };

                var projects = client.FindProjects(searchParams, out var totalCount);
                result = new FindProjectsResult
                {
                    Projects = projects.Select(project => ConvertToDto(project)).ToList(),
                    TotalCount = totalCount
                };
            }
            else
            {
                // A case-insensitive substring test: filter "ab" matches HRID "XABY". A null
                // property never matches.
                bool PropertyFilter(string property)
                {
                    return property != null && property.IndexOf(args.Filter, StringComparison.OrdinalIgnoreCase) >= 0;
                }

                // A blank filter keeps every project. Otherwise at least one of these must contain
                // the filter: HRID, the string form of LastModifiedAt, the description or the
                // repository path.
                var filteredProjects = client.GetProjects().Where(project =>
                    string.IsNullOrWhiteSpace(args.Filter) ||
                    PropertyFilter(project.HRID) ||
                    PropertyFilter(project.LastModifiedAt.ToString()) ||
                    PropertyFilter(project.Description) ||
                    PropertyFilter(project.RepositoryPath));

                result = new FindProjectsResult
                {
                    Projects = filteredProjects.Select(project => ConvertToDto(project)).ToList(),
                    TotalCount = filteredProjects.Count()
                };
            }

            return result;
        }

        private List<Project> GetProjectsInFolder(ProjectsClient client, VaultClient vaultClient, string folderGuid)
        {
            // Single quotes in the GUID are doubled, so the value stays inside the quoted literal
            // of the filter expression. Only vault items with this fixed content type GUID are
            // returned.
            var filter = $"FOLDERGUID = '{folderGuid.Replace("'", "''")}' AND CONTENTTYPEGUID = '16C6919C-C9B4-49F1-B756-7133C0A6963D'";
            var projectItems = vaultClient.GetItems(filter);

            // An empty item list returns an empty list without calling the projects service.
            if (projectItems.Any())
            {
                return GetProjectsFromItems(client, projectItems);
            }
            return new List<Project>(0);
        }

        private List<Project> GetProjectsInFolders(ProjectsClient client, VaultClient vaultClient, IEnumerable<string> folderGuids)
        {
            // ToFilter builds the FOLDERGUID condition from all the GUIDs, and the same content
            // type condition as GetProjectsInFolder is appended.
            var filter = $"{folderGuids.ToFilter("FOLDERGUID")} AND CONTENTTYPEGUID = '16C6919C-C9B4-49F1-B756-7133C0A6963D'";

            var projectItems = vaultClient.GetItems(filter);
            if (projectItems.Any())
            {
                return GetProjectsFromItems(client, projectItems);
            }
            return new List<Project>(0);
        }

        /// <summary>
        /// Returns null when the server sent no out parameters or none with this name. Names
        /// compare ignoring case.
        /// </summary>
        private string GetSuggestionValueByParamName(ProjectValidationParameter[] validationParameters, string paramName)
        {
            if (validationParameters == null)
            {
                return null;
            }
            var sugParam = validationParameters.FirstOrDefault(p => string.Equals(p.Name, paramName, StringComparison.OrdinalIgnoreCase));
            return sugParam?.SuggestedValue;
        }

        /// <summary>
        /// The sharing control value goes to the server as an integer, unchanged, together with the
        /// global session id.
        /// </summary>
        public async Task UpdateSharingControlAsync(string projectGuid, int projectSharingControl)
        {
            var client = clientProvider.GetClient();
            await client.UpdateSharingControl(connectionProvider.GlobalSessionId, projectGuid, projectSharingControl);
        }

        public async Task<SharingPermission> GetSharingPermissionAsync(string projectGuid)
        {
            var client = clientProvider.GetClient();
            return await client.GetSharingPermissionAsync(projectGuid);
        }

        public async Task<Project> GetProjectByGuidAsync(string projectGuid)
        {
            var clientProj = clientProvider.GetClient();
            // With advanced sharing support, the extended record is fetched, so creator and
            // permission fields get filled. Otherwise the basic record is used. Both requests go
            // through RequestErrorGuard.RunAsync with the same flag.
            if (connectionProvider.IsAdvancedSharingSupport)
            {
                var project = await RequestErrorGuard.RunAsync(
                    () => clientProj.GetProjectExtByGuidAsync(projectGuid), true);

                return ConvertToDto(project);
            }
            var responseProject = await RequestErrorGuard.RunAsync(
                () => clientProj.GetProjectByGuidAsync(projectGuid), true);

            return ConvertToDto(responseProject);
        }

        public async Task<List<Project>> GetProjectsFromNonSharedFoldersAsync()
        {
            var result = new List<Project>();

            // When the server manager or the vault is missing, or the feature is not supported,
            // the method returns an empty list without sending a request.
            var vault = DXP.Edms.GetDxpServerManager()?.GetEnterpriseVault();

            if (vault?.IsFeatureSupported("SearchProjectsInNonSharedFoldersSupport") == true)
            {
                var clientProj = clientProvider.GetClient();
                var projects = (await clientProj.FindProjectsInNonSharedFoldersAsync()).Body
                    .FindProjectsInNonSharedFoldersResult;

                result = projects
                    .Select(project => ConvertToDto(project))
                    .ToList();
            }

            return result;
        }

        /// <summary>
        /// Returns null rather than an empty list when no projects client is available.
        /// GetDefaultAcl is called synchronously on the caller's thread.
        /// </summary>
        public async Task<List<ProjectShareItem>> GetDefaultProjectAclAsync()
        {
            var clientProj = clientProvider.GetClient();
            if (clientProj == null)
            {
                return null;
            }
            var defaultProjectAcl = clientProj.GetDefaultAcl();
            var acls = new List<ProjectShareItem>();
            var listOfUserGuids = new List<string>();
            var listOfGroupGuids = new List<string>();

            var currentUserGuid = connectionProvider.GetUserGuid();
            // The current user is queried even when no default entry names them. If an entry does
            // name them, their GUID goes into the list twice.
            listOfUserGuids.Add(currentUserGuid);
            var acl = defaultProjectAcl.DefaultAcls.ToList();
            foreach (var defaultAcl in acl)
            {
                var shareItem = CreateShareItem(defaultAcl, false, currentUserGuid);
                if (shareItem.Member != null)
                {
                    acls.Add(shareItem);
                    switch (shareItem.Member.MemberType)
                    {
                        case ShareProjectMemberType.User:
                            listOfUserGuids.Add(shareItem.Member.Id);
                            break;
                        case ShareProjectMemberType.Group:
                            listOfGroupGuids.Add(shareItem.Member.Id);
                            break;
                    }
                }
            }
            // The user lookup runs before the group lookup, one after the other here.
            await FillOutUsers(listOfUserGuids.ToArray(), acls);
            await FillOutGroups(listOfGroupGuids.ToArray(), acls);

            return acls;
        }

        /// <summary>
        /// Returns null when disconnected but an empty list when the data provider finds nothing,
        /// so the two cases stay distinguishable.
        /// </summary>
        public async Task<List<DesignReviewItem>> GetDesignReviewsAsync(string projectGuid)
        {
            if (!connectionProvider.IsConnected)
            {
                return null;
            }
            var session = sessionProvider.GetSession();
            var designReviews = await DesignReviewFactory.GetDataProvider().GetDesignReviewsAsync(projectGuid, session);
            if (designReviews == null || designReviews.Count == 0)
                return Enumerable.Empty<DesignReviewItem>().ToList();

            var listOfDesitgnReviews = designReviews.Select(dto => dto.CreateDesignReviewItem()).ToList();

            // Duplicate initiator GUIDs are removed, so each workspace user is queried once.
            var listOfInitiatorIds = listOfDesitgnReviews.Select(dr => dr.Initiator.GUID).ToHashSet().ToArray();

            // need to get the profile picture and default avatar brush of initiators
            foreach (var user in (await GetWorkspaceUsers(listOfInitiatorIds)).ToList())
            {
                var isGlobalIds = false;
                var profilePictureName = user.ProfilePictureName;
                var defaultAvatarBrush = user.DefaultAvatarBrush;
                // When the workspace record has no profile picture, the global record for its
                // GlobalUserGuid is fetched, one query per such user. Only a global record that is
                // found switches the initiator to global ids and replaces the avatar brush.
                if (string.IsNullOrEmpty(profilePictureName))
                {
                    var globalUser = (await GetGlobalUsers(new string[] { user.GlobalUserGuid }))?.FirstOrDefault();
                    if (globalUser != null)
                    {
                        profilePictureName = globalUser.ProfilePictureName;
                        defaultAvatarBrush = globalUser.DefaultAvatarBrush;
                        isGlobalIds = true;
                    }
                }
                // Equals is an ordinal, case-sensitive comparison, so an initiator GUID must match
                // the returned UserId exactly for its fields to be updated.
                foreach (var review in listOfDesitgnReviews.Where(dr => dr.Initiator.GUID.Equals(user.UserId)))
                {
                    review.Initiator.ProfilePictureName = profilePictureName;
                    review.Initiator.DefaultIconBrush = defaultAvatarBrush;
                    review.Initiator.UseGlobalIds = isGlobalIds;
                }
            }

            return listOfDesitgnReviews;
        }

        /// <summary>
        /// URL building is left to DesignReviewHelper, and no connection check is made.
        /// </summary>
        public Uri GetDesignReviewsUrl(string projectGuid)
        {
            return DesignReviewHelper.GetDesignReviewsUrl(projectGuid);
        }

        /// <summary>
        /// A null response becomes an empty sequence. The Select is lazy, so IDSUser objects are
        /// built only when the caller enumerates.
        /// </summary>
        private async Task<IEnumerable<IDSUser>> GetWorkspaceUsers(string[] userIds)
        {
            return (await idsClientWorkspace.QueryUserByGuids(userIds))?.Select(user => new IDSUser(user)) ?? Enumerable.Empty<IDSUser>();
        }

        /// <summary>
        /// Works like GetWorkspaceUsers but asks the global identity service.
        /// </summary>
        private async Task<IEnumerable<IDSUser>> GetGlobalUsers(string[] userIds)
        {
            return (await idsClientGlobalProvider.QueryUserByGuids(userIds))?.Select(user => new IDSUser(user)) ?? Enumerable.Empty<IDSUser>();
        }
    }
}
