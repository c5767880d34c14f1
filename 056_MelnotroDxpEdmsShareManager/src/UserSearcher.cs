/*
 * Searches for users matching a query in two identity services at once, the workspace one and the
 * global one, and merges the results. Run collects the URL, session and account GUID for each
 * service and starts a DoSearch task for each, then waits for both. It keeps every workspace user
 * and adds only global users whose user name is not already present. It sets the status, completes
 * the result and then invokes the callback unless the result was canceled.
 */
using Melnotro.Dxp.Edms.ShareManager.Helpers;
using Melnotro.Dxp.Edms.ShareManager.Managers;
using Melnotro.Sdk.DxpAppServer;
using GlobalVars = DXP.GlobalVars;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rt_EDMS;

namespace Melnotro.Dxp.Edms.ShareManager
{
    internal class UserSearcher
    {
        private readonly string query;
        private readonly int maxCount;
        private readonly IEDM_AsyncCallback callback;
        private readonly SearchUsersResult searchResult;

        public UserSearcher(string query, bool searchInOrganization, int maxCount, IEDM_AsyncCallback callback, SearchUsersResult searchResult)
        {
            this.query = query;
            this.maxCount = maxCount;
            this.callback = callback;
            this.searchResult = searchResult;
        }
        /// <summary>
        /// As an async void method, Run returns to its caller at the first await; the outcome
        /// reaches the caller only through searchResult and the callback.
        /// </summary>
        internal async void Run()
        {
            EDM_Result resultStatus = new EDM_Result();
            try
            {
                IEDMS_DXPServerManager dxp = DXP.Edms.GetDxpServerManager();
                IEDMS_DiscoveryServiceManager discoveryService = dxp.GetDiscoveryService();
                string vaultIdsUrl = discoveryService.IDServiceUrl();
                string vaultSessionId = dxp.GetSessionID();
                string orgaziationGuid = dxp.GetUserInfo().GetOrganizationGUID();
                Task<List<EDM_User2>> vaultIdsTask = Task.Run(() => DoSearch(vaultIdsUrl, vaultSessionId, orgaziationGuid, false));

                string globalIdsUrl = GlobalVars.Portal.GetGlobalIDSServiceUrl();
                string globalSessionId = GlobalVars.Portal.SessionHandle();
                string globalAccountGuid = GlobalVars.Portal.CurrentOperator().GetAccountGUID();
                Task<List<EDM_User2>> globalIdsTask = Task.Run(() => DoSearch(globalIdsUrl, globalSessionId, globalAccountGuid, true));

                // Awaiting WhenAll rethrows the first exception when a search fails, so that
                // message becomes the error set in the catch block.
                await Task.WhenAll(vaultIdsTask, globalIdsTask);
                if (!vaultIdsTask.IsFaulted && !vaultIdsTask.IsFaulted)
                {
                    HashSet<string> usernames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                    var vaultItems = new DXP.ADInterfaces();
                    foreach (EDM_User2 user in vaultIdsTask.Result)
                    {
                        // Workspace users are all kept and flagged as coming from the workspace,
                        // and their names fill the case-insensitive set used to drop duplicates.
                        user.SetFromMyWorkspace(true);
                        vaultItems.Add(user);
                        string userName = user.GetUserName();
                        if (!usernames.Contains(userName))
                        {
                            usernames.Add(userName);
                        }
                    }

                    foreach (EDM_User2 user in globalIdsTask.Result)
                    {
                        // Global users are flagged as not from the workspace and have their GUID
                        // cleared; a global JSmith is dropped when the workspace returned jsmith.
                        user.SetFromMyWorkspace(false);
                        user.SetGUID(string.Empty);
                        string userName = user.GetUserName();
                        if (!usernames.Contains(userName))
                        {
                            vaultItems.Add(user);
                        }
                    }

                    searchResult.SetUsers(vaultItems);
                    resultStatus.SetSuccess(true);
                }
                else
                {
                    string error = vaultIdsTask?.Exception?.Message ?? globalIdsTask?.Exception?.Message;
                    resultStatus.SetSuccess(false);
                    resultStatus.SetError(error);
                }

            }
            catch (Exception ex)
            {
                resultStatus.SetSuccess(false);
                resultStatus.SetError(ex.Message);
            }
            // Status and completion are set on every path, before the canceled check decides
            // whether the callback runs.
            searchResult.SetResult(resultStatus);
            searchResult.Complete();

            if (!searchResult.Canceled)
            {
                callback?.HandleResult(searchResult);
            }
        }

        private List<EDM_User2> DoSearch(string idsUrl, string sessionId, string orgaziationGuid, bool isGlobal)
        {
            var searchResultsList = new List<EDM_User2>();

            // The workspace search uses IDSClientSM and the global search uses IDSClient; both get
            // the same session and filter setup below.
            IDSClient idsClient = isGlobal ? new IDSClient(idsUrl) : new IDSClientSM(idsUrl);
            idsClient.SessionID = sessionId;
            // The query text is matched against email, full name and user name with Exact false,
            // limited to active users in the given account, and at most maxCount records are
            // requested.
            var filter = new Melnotro.Sdk.DxpAppServer.IDSUserFilter()
            {
               AccountId = orgaziationGuid,
               EMail = query,
               FullName = query,
               UserName = query,
               Exact = false,
               ActivationStatus = "Active"
            };

            foreach (var user in idsClient.QueryUsersDetails(filter, maxCount).Records)
            {
               EDM_User2 eDM_User2 = new EDM_User2();
               // We don't fill up group information because current ShareManager does not display user groups
               eDM_User2.SetGUID(user.UserId);
               eDM_User2.SetEmail(user.Email);
               eDM_User2.SetFirstName(user.FirstName);
               eDM_User2.SetLastName(user.LastName);
               eDM_User2.SetOrganizationName(user.Organization);
               eDM_User2.SetUserName(user.UserName);
               searchResultsList.Add(eDM_User2);
            }
            return searchResultsList;
        }
    }
}
