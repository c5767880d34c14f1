/*
 * Sends requirements operations to the remote service through one API client and one HttpClient
 * per repository, and maps the replies to contract models through DtoToModel. The client holds the
 * session ids as state, so every public method writes the current ids onto it before issuing its
 * request. Each method builds the request DTO it needs, awaits the client, and turns a missing
 * response or missing match into null where the return type allows.
 */
namespace Melnotro.Requirements.DataProvider.Repositories;

using Melnotro.Requirements.Client;
using Melnotro.Requirements.Contracts.Helpers;
using Melnotro.Requirements.Contracts.ID;
using Melnotro.Requirements.Contracts.Interfaces;
using Melnotro.Requirements.Contracts.Models;
using VerificationStatus = Melnotro.Requirements.Contracts.Models.VerificationStatus;
using Melnotro.Requirements.DataProvider.APIAdapters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Melnotro.Dxp.Classes.Utils;

using DXP;
internal class RequirementsRepository : IRequirementsRepository
{
    private readonly HttpClient httpClient;
    private readonly RequirementsApiClient client;

    /// <summary>
    /// Responses compressed with gzip or deflate are decompressed automatically. The User-Agent
    /// header carries the host product name, and the base URL is normalized by the client's own
    /// helper before use.
    /// </summary>
    public RequirementsRepository(string serviceUrl)
    {
        var handler = new HttpClientHandler { AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate };
        httpClient = new HttpClient(handler);
        httpClient.DefaultRequestHeaders.Add("User-Agent", GlobalVars.Client.GetProductName());
        client = new RequirementsApiClient(RequirementsApiClient.NormalizeApiUrl(serviceUrl), httpClient);
    }

    public async Task<RequirementBlockModel?> GetProjectRequirements(string sessionId, string globalSessionId, ProjectID projectID)
    {
        UpdateClientSessions(sessionId, globalSessionId);
        return (await client.GetProjectRequirementsAsync(projectID.Value, true)).ToAdapterModel();
    }

    public Task LinkRequirements(string sessionId, string globalSessionId, ProjectID projectID, RequirementID blockID)
    {
        UpdateClientSessions(sessionId, globalSessionId);
        
        // The session ids are already set even when no request follows because the block id is
        // empty.
        if (!blockID.HasValue)
            return Task.CompletedTask;

        var dto = new LinkProjectBlockDto { ProjectId = projectID.Value, BlockId = blockID.Value };
        return client.LinkProjectToBlockAsync(dto);
    }

    public async Task<RequirementBlockMappingModel?> GetProjectRequirementMapping(string sessionId, string globalSessionId, ProjectID projectID)
    {
        UpdateClientSessions(sessionId, globalSessionId);
        var dto = new GetProjectBlockDto
        {
            ProjectIds = new List<string> { projectID.Value }
        };

        var blocks = await client.SearchProjectBlockMappingsAsync(dto);
        // The search sends a list holding one project id, then keeps the mapping whose ProjectId
        // matches under SameText. Through the null-conditional chain, a missing response, mapping
        // list or match yields null.
        return blocks?.Mappings?.AsEmptyIfNull()?.FirstOrDefault(m => projectID.Value.SameText(m.ProjectId))?.ToAdapterModel();
    }

    public Task UnlinkRequirements(string sessionId, string globalSessionId, ProjectID projectID)
    {
        UpdateClientSessions(sessionId, globalSessionId);
        
        return client.UnlinkProjectFromBlockAsync(projectID.Value);
    }

    public async Task<RequirementItemModel?> StatusAsync(string sessionId, string globalSessionId, ProjectID projectId, RequirementID requirementId, string verificationItemId, VerificationStatus? status, string? itemRunId)
    {
        UpdateClientSessions(sessionId, globalSessionId);
        // A request body is sent only when both values are present. For example, a status with a
        // null itemRunId sends a null body.
        var dto = status != null && itemRunId != null 
            ? new SetVerificationStatusRequestDto()
            {
                Status = status.Value.ToDto(),
                ItemRunId = itemRunId
            }
            : null;

        // ConfigureAwait(false) lets the continuation run without the captured context.
        // SetStatusSync waits on this task synchronously.
        return (await client.UpdateRequirementVerificationItemStatusAsync(
            projectId.Value, requirementId.Value, verificationItemId, dto).ConfigureAwait(false)).ToAdapterModel();
    }

    public async Task OpenRequirementApp(string sessionId, string globalSessionId)
    {
        UpdateClientSessions(sessionId, globalSessionId);
        // Starts a process on the workspace URL from the connection info. A null response opens
        // nothing.
        var connectionInfo = await client.GetValispaceConnectionInfoAsync();
        if (connectionInfo == null)
            return;

        ProcessHelper.SafeStartProcess(connectionInfo.TenantInfo.WorkspaceUrl);
    }

    private void UpdateClientSessions(string sessionId, string globalSessionId)
    {
        client.SessionId = sessionId;
        client.GlobalSessionId = globalSessionId;
    }

    /// <summary>
    /// Despite its name, blockId holds the requirement id being looked up. The reply is matched
    /// with exact == string comparison, not the SameText used elsewhere.
    /// </summary>
    public async Task<RequirementItemModel?> GetRequirementItemById(string sessionId, string globalSessionId, ProjectID projectID, RequirementID blockId)
    {
        UpdateClientSessions(sessionId, globalSessionId);
        var get = new GetRequirementsRequest { RequirementIds = new[] { blockId.Value } };
        var requirements = await client.SearchProjectRequirementsAsync(projectID.Value, get);
        
        if (requirements == null)
            return null;

        var linkedRequ = requirements.Items.FirstOrDefault(item => item.Id == blockId.Value);
        
        if (linkedRequ == null)
            return null;

        return linkedRequ.ToAdapterModel();
    }
}
