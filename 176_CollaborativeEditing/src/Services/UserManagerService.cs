/*
 * Looks up a user's profile by email and caches the answer. It checks a cache chosen per vault or
 * organization, then asks the tenant identity service (only when the project is online), then the
 * global identity service. If neither service returns a usable record, it returns the result of
 * AddToUnknownUser. One static semaphore serializes the whole lookup across every instance, so the
 * cache check and the remote queries never interleave between callers.
 */
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.IDSServiceProxy;
using CollaborativeEditing.Helpers;
using CollaborativeEditing.Interfaces;
using CollaborativeEditing.Models.Users;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace CollaborativeEditing.Services;

internal class UserManagerService : IUserManagerService
{
    /// <summary>
    /// Last fallback cache key, used only when neither a vault GUID nor an organization ID is
    /// available.
    /// </summary>
    private const string DefaultUserCacheKey = "98000F49-D647-4B69-AB9E-F129577EBFE8";

    /// <summary>
    /// One UserCache per cache key, created on first use by GetUserCache.
    /// </summary>
    private readonly ConcurrentDictionary<string, UserCache> usersCache = new ();


    public async Task<UserProfileInfo?> GetUserProfileInfoByEmailAsync(string email, IProjectInfo projectInfo)
    {
        // An empty email returns before the cache or the semaphore is touched.
        if (string.IsNullOrEmpty(email))
        {
            return null;
        }

        var userCache = GetUserCache();
        if (userCache == null)
        {
            return null;
        }

        try
        {
            // The semaphore is held across both the cache check and the remote queries, so a
            // second caller for the same email waits and then finds the first caller's cached
            // result.
            await QuerySemaphore.WaitAsync();

            UserProfileInfo? result = userCache.GetUserProfileInfoByEmail(email);
            if (result != null)
            {
                return result;
            }

            if (!projectInfo.IsOffline)
            {
                //querying tenant ids
                string tenantIdsUrl;
                // The helper is not async, so it can set the out URL before returning the task;
                // the URL is then stored with the record it found.
                QueryUsersDetailsResponse? tenantIdsUserDetails = await QueryTenantIdsUserByEmail(email, projectInfo, out tenantIdsUrl);
                if (tenantIdsUserDetails?.QueryResult?.Records.Count > 0)
                {
                    foreach (var record in tenantIdsUserDetails.QueryResult.Records.Select(record => new IDSUser(record)))
                    {
                        // Only a tenant record without a global user GUID is accepted here;
                        // otherwise the lookup falls through to the global service.
                        if (string.IsNullOrEmpty(record.GlobalUserGuid))
                        {
                            return userCache.AddOrUpdateUserProfileInfo(email, record, tenantIdsUrl);
                        }
                    }
                }
            }
            // query global ids
            var globalIdsUserDetails = await QueryGlobalIDSUser(email, out string globalIdsUrl);
            // A null response (no service URL, or an access-denied failure) skips straight to the
            // unknown-user case.
            if (globalIdsUserDetails?.QueryResult?.Records.Count > 0)
            {
                foreach (var record in globalIdsUserDetails.QueryResult.Records.Select(record => new IDSUser(record)))
                {
                    // The loop returns on its first iteration, so only the first global record is
                    // used.
                    return userCache.AddOrUpdateUserProfileInfo(email, record, globalIdsUrl, true);
                }
            }

            // Reached when no service gave a record, including offline projects with no global
            // match.
            return userCache.AddToUnknownUser(email);
        }
        finally
        {
            QuerySemaphore.Release();
        }
    }

    /// <summary>
    /// Kept non-async so it can expose the service URL through an out parameter.
    /// </summary>
    private Task<QueryUsersDetailsResponse> QueryGlobalIDSUser(string email, out string idsUrl)
    {
        idsUrl = WorkspaceHelper.GetGlobalIDsServiceUrl();
        string globalSessionID = WorkspaceHelper.GetGlobalSessionId();
        return QueryUserAsync(email, idsUrl, globalSessionID);
    }

    private Task<QueryUsersDetailsResponse> QueryTenantIdsUserByEmail(string email, IProjectInfo projectInfo,
        out string idsUrl)
    {
        idsUrl = WorkspaceHelper.GetIDSServiceUrl(projectInfo);
        string sessionId = WorkspaceHelper.GetSessionId(projectInfo);
        return QueryUserAsync(email, idsUrl, sessionId);
    }

    /// <summary>
    /// Static with a count of 1, so it serializes lookups across all instances of the service.
    /// </summary>
    private static readonly SemaphoreSlim QuerySemaphore = new SemaphoreSlim(1, 1);

    /// <summary>
    /// Returns a null result when no service URL is set. The catch sees exceptions thrown
    /// while the call starts as well as faults inside the awaited task.
    /// </summary>
    private async Task<QueryUsersDetailsResponse> QueryUserAsync(string email, string idsServerUrl, string sessionId)
    {
        if (string.IsNullOrEmpty(idsServerUrl))
        {
            return null;
        }

        var idsClient = new IDSClientSM(idsServerUrl)
                        {
                            SessionID = sessionId
                        };
        try
        {
            // The email is the only non-empty filter string passed to the query.
            return await idsClient.QueryUsersAsync(Array.Empty<string>(), string.Empty, string.Empty, email,
                string.Empty, true, 1, string.Empty);
        }
        catch (Exception ex)
        {
            // Failures matching HandleException become a null response, and any other exception is
            // rethrown unchanged.
            if (HandleException(ex))
            {
                return null;
            }

            throw;
        }
    }

    /// <summary>
    /// Compares the message text case-insensitively, so any exception whose message contains the
    /// phrase counts.
    /// </summary>
    private bool HandleException(Exception ex)
    {
        // user is not found and generates exception
        return ex.Message.IndexOf("access denied!", StringComparison.OrdinalIgnoreCase) >= 0;
    }

    private UserCache GetUserCache()
    {
        var cacheKey = GetCacheKey();

        // A new UserCache is built on every call, but it is kept only if the key is not already
        // present.
        return usersCache.GetOrAdd(cacheKey, new UserCache());
    }

    private string GetCacheKey()
    {
        // Order of precedence: vault GUID (skipped when there is no vault or the GUID passes
        // through AsNullIfEmpty as null), then the logged-in user's organization ID, then the
        // fixed default key.
        return WorkspaceHelper.GetEnterpriseVault()?.GetVaultGUID().AsNullIfEmpty()
               ?? WorkspaceHelper.GetLoggedInUserOrganizationID()
               ?? DefaultUserCacheKey;
    }
}
