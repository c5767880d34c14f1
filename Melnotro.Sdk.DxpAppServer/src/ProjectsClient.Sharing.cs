using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Sdk.DxpAppServer.Projects;
using Melnotro.Sdk.DxpAppServer.ProjectsProxy;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// The projects service's project lists, parameters, checks of a new project and sharing
    /// (ACL entries, owners, invitations to the work in progress), in the session set on the client.
    /// </summary>
    public partial class ProjectsClient
    {
        private T Invoke<T>(string operation, params (string Name, object Value)[] arguments) =>
            SoapInvoker.Invoke<T>(serviceUrl, operation, new[] { ("sessionId", (object)SessionID) }.Concat(arguments).ToArray());

        private Task InvokeAsync(string operation, params (string Name, object Value)[] arguments) =>
            Task.Run(() => Invoke<object>(operation, arguments));

        /// <summary>All projects the session's user may see.</summary>
        public Project[] GetProjects() => Invoke<Project[]>("GetProjects") ?? new Project[0];

        /// <summary>A page of the projects the filter finds, ordered on the server, and how many it finds in all.</summary>
        public ProjectExt[] FindProjects(ProjectsSearchParams searchParams, out int totalCount)
        {
            var result = Invoke<ProjectsSearchResult>("FindProjects", ("searchParams", searchParams)) ?? new ProjectsSearchResult();
            totalCount = result.TotalCount;
            return result.Projects ?? new ProjectExt[0];
        }

        /// <summary>The projects with those GUIDs, with the user's rights on them and their creators' names.</summary>
        public ProjectExt[] GetProjectsExtByGuids(ArrayOfString guids) =>
            Invoke<ProjectExt[]>("GetProjectsExtByGuids", ("guids", guids)) ?? new ProjectExt[0];

        public Task<ProjectExt> GetProjectExtByGuidAsync(string projectGuid) =>
            Task.Run(() => Invoke<ProjectExt>("GetProjectExtByGuid", ("projectGuid", projectGuid)));

        /// <summary>The projects kept in folders shared with nobody.</summary>
        public Task<FindProjectsInNonSharedFoldersResponse> FindProjectsInNonSharedFoldersAsync() =>
            Task.Run(() => new FindProjectsInNonSharedFoldersResponse
            {
                Body = new FindProjectsInNonSharedFoldersResponseBody
                {
                    FindProjectsInNonSharedFoldersResult = Invoke<ProjectExt[]>("FindProjectsInNonSharedFolders") ?? new ProjectExt[0]
                }
            });

        public PJS_PROJECTPARAMETER[] GetProjectParameters(string projectGuid) =>
            Invoke<PJS_PROJECTPARAMETER[]>("GetProjectParameters", ("projectGuid", projectGuid)) ?? new PJS_PROJECTPARAMETER[0];

        /// <summary>Checks a new project's values (name, folder, repository); false with the faults and suggested values in <paramref name="outParameters"/>.</summary>
        public bool AddProjectValidation(ProjectValidationParameter[] parameters, out ProjectValidationParameter[] outParameters)
        {
            var result = Invoke<AddProjectValidationResult>("AddProjectValidation", ("parameters", parameters)) ?? new AddProjectValidationResult();
            outParameters = result.OutParameters ?? new ProjectValidationParameter[0];
            return result.IsValid;
        }

        public Task<AddProjectValidationResponse> AddProjectValidationAsync(ProjectValidationParameter[] parameters) =>
            Task.Run(() =>
            {
                var valid = AddProjectValidation(parameters, out var outParameters);
                return new AddProjectValidationResponse
                {
                    Body = new AddProjectValidationResponseBody { AddProjectValidationResult = valid, outParameters = outParameters }
                };
            });

        /// <summary>The project's ACL entries (organizations' too when asked) and those of its external users.</summary>
        public Task<ProjectShareData> GetAclAsync(string projectGuid, bool includeOrganizations) =>
            Task.Run(() => Invoke<ProjectShareData>("GetAcl", ("projectGuid", projectGuid), ("includeOrganizations", includeOrganizations)) ?? new ProjectShareData());

        public Task<ProjectShareData> GetAclWithOptionsAsync(string projectGuid, AclRequestOptions options) =>
            Task.Run(() => Invoke<ProjectShareData>("GetAclWithOptions", ("projectGuid", projectGuid), ("options", options)) ?? new ProjectShareData());

        /// <summary>The ACL a new project gets.</summary>
        public DefaultProjectAcl GetDefaultAcl() => Invoke<DefaultProjectAcl>("GetDefaultAcl") ?? new DefaultProjectAcl();

        public Task AddSharingAsync(ACLObject acl) => InvokeAsync("AddSharing", ("acl", acl));

        public Task DeleteSharingAsync(ACLObject acl) => InvokeAsync("DeleteSharing", ("acl", acl));

        public Task ChangeOwnershipAsync(string projectGuid, string newOwnerGuid) =>
            InvokeAsync("ChangeOwnership", ("projectGuid", projectGuid), ("newOwnerGuid", newOwnerGuid));

        public Task<SharingPermission> GetSharingPermissionAsync(string projectGuid) =>
            Task.Run(() => Invoke<SharingPermission>("GetSharingPermission", ("projectGuid", projectGuid)));

        public Task UpdateSharingControl(string globalSessionId, string projectGuid, int sharingControl) =>
            InvokeAsync("UpdateSharingControl", ("globalSessionId", globalSessionId), ("projectGuid", projectGuid), ("sharingControl", sharingControl));

        /// <summary>Shares the project's work in progress with the users (invited by the note).</summary>
        public Task PublishProjectWithInviteExAsync(string globalSessionId, string projectGuid, UserShare[] shares, string note) =>
            InvokeAsync("PublishProjectWithInviteEx", ("globalSessionId", globalSessionId), ("projectGuid", projectGuid), ("shares", shares), ("note", note));

        public Task WIPGrantAccessWithInviteAsync(string globalSessionId, string projectGuid, UserShare[] shares, string note) =>
            InvokeAsync("WIPGrantAccessWithInvite", ("globalSessionId", globalSessionId), ("projectGuid", projectGuid), ("shares", shares), ("note", note));

        /// <summary>Takes the work in progress back from the roles (user GUIDs).</summary>
        public Task WIPRevokeAccessAsync(string globalSessionId, string projectGuid, string[] roles) =>
            InvokeAsync("WIPRevokeAccess", ("globalSessionId", globalSessionId), ("projectGuid", projectGuid), ("roles", roles));

        public Task WIPRevokeAccessExAsync(string globalSessionId, string projectGuid, RevokedShare[] shares) =>
            InvokeAsync("WIPRevokeAccessEx", ("globalSessionId", globalSessionId), ("projectGuid", projectGuid), ("shares", shares));
    }

    /// <summary>A list of strings as the services send it.</summary>
    public class ArrayOfString : List<string>
    {
    }
}
