/*
 * Serves dictionaries and a management-permission flag from a dictionaries web service to the host
 * through COM-visible interfaces. Start queues background loads of both, and the query methods
 * load the same data synchronously on demand. A lock per value makes a caller wait for a load
 * already running instead of starting a second one. A successful result is cached for the object's
 * lifetime, while a failure leaves the cache null so the next call retries. After Stop, list
 * queries skip loading and the permission query returns false. OpenManagementPage asks for
 * confirmation, then opens the management page in the browser.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Melnotro.Controls.Wpf.Themes;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Edms.DictionariesManager.AFSDictionaries;
using Melnotro.Dxp.Edms.DictionariesManager.Models;
using Melnotro.Dxp.Edms.DictionariesManager.Properties;
using Melnotro.Dxp.Edms.DictionariesManager.Views;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.Contracts.Dictionaries;
using DXP;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using RT_ProjectDialogs;
using Rt_EDMS;

namespace Melnotro.Dxp.Edms.DictionariesManager
{
    /// <summary>
    /// Manage AFS dictionaries as DXP managed dictionaries
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class DictionariesManager : IEDMS_DictionariesManager, IEDMS_DictionariesManagerOptions
    {
        /// <summary>
        /// Service which manages dictionaries
        /// </summary>
        private const string ServiceNameDictionariesUI = "DICTIONARIESUI";

        /// <summary>
        /// Documentation path used when the client is connected to both a server and a workspace;
        /// the OnPrem part below is used otherwise.
        /// </summary>
        private const string ManageDictionariesLearnMoreUrlPartA365 = "melnotro-365/exploring-browser-based-interface#dictionaries";

        private const string ManageDictionariesLearnMoreUrlPartOnPrem = "enterprise-server/browser-based-access-management#dictionaries";

        private const string DictionariesAnalyticsFeatureScope = "Dialogs.OpenDictionariesManagementPage";

        /// <summary>
        /// Merges the view templates into the theme once per application domain, before any
        /// instance or options form exists.
        /// </summary>
        static DictionariesManager()
        {
            ThemeManager.MergedDictionary
            (
                ThemeManager.GetAssemblyDictionary("/Melnotro.Dxp.Edms.DictionariesManager;component/Views/Templates.xaml")
            );
        }

        private readonly string sessionId;
        private readonly IDictionariesClient dictionariesClient;

        /// <summary>
        /// Read once per instance from product info. OpenManagementPage appends a path part to it
        /// directly, with no separator added.
        /// </summary>
        private readonly string documentationBaseUrl = DXP.GlobalVars.Client.ProductInfo().GetValue("URLs", "Documentation");
        private readonly Logger logger = new Logger();
        /// <summary>
        /// Separate locks let the list load and the permission check run at the same time. Each
        /// lock is held across its whole network call.
        /// </summary>
        private readonly object loadDictionaryListLock = new object();
        private readonly object checkPermissionsLock = new object();
        /// <summary>
        /// Lazy builds one form on the first GetOptionsPage call and shares it with every page
        /// returned later.
        /// </summary>
        private readonly Lazy<AFSDictionariesForm> optionsForm;

        /// <summary>
        /// Null until a load succeeds, and reset to null when filling fails. Once filled, it is
        /// never fetched again.
        /// </summary>
        private List<IEDMS_Dictionary> dictionaryList;
        /// <summary>
        /// Null means the permission is not yet known. Only a successful server reply sets it, and
        /// that value is then reused.
        /// </summary>
        private bool? hasManagementPermissions;
        private bool isTerminated;

        /// <summary>
        /// Does no network I/O; data is fetched by Start or by the first query.
        /// </summary>
        public DictionariesManager(string dictionariesServiceUrl, string sessionId)
        {
            this.sessionId = sessionId;
            this.dictionariesClient = new DictionariesClient(dictionariesServiceUrl);
            optionsForm = new Lazy<AFSDictionariesForm>(CreateOptionsForm);
        }

        public void Start()
        {
            // Caches are not cleared here, so a restarted manager reuses data loaded before Stop.
            isTerminated = false;
            // Both calls return at once, and their tasks log and swallow any failure.
            AsyncLoadDictionaryList();
            AsyncCheckManagementPermissions();
        }

        public void Stop()
        {
            isTerminated = true;
        }

        public bool HasManagementPermissions()
        {
            // After Stop the answer is false without asking the server, even if a value is cached.
            if (isTerminated)
            {
                return false;
            }

            // Blocks until the flag is known, either by waiting for a running background check or
            // by asking the server itself. A failure here is rethrown to the caller.
            CheckManagementPermissions(false);
            return hasManagementPermissions.GetValueOrDefault();
        }

        public void OpenManagementPage()
        {
            IOperationResultDialog dlg = DXP.GlobalVars.ProjectDialogsFactory.CreateOperationResultDialog();
            var parameters = new OperationResultDialogParameters();
            parameters.SetTitle(Resources.AFSDictionariesManageDictionariesHLink);
            parameters.SetInfoText(string.Format(Resources.AFSDictionariesManageDictionariesConfirmation, DXP.Edms.GetServerTypeUIName()));
            parameters.SetOpenLinkCaption(Resources.AFSDictionariesManageDictionariesLearnMore);

            string openLinkUrlPart = DXP.Edms.IsConnectedToServer() && DXP.Edms.IsConnectedToWorkspace() ? ManageDictionariesLearnMoreUrlPartA365 : ManageDictionariesLearnMoreUrlPartOnPrem;
            parameters.SetOpenLinkUrl(documentationBaseUrl + openLinkUrlPart);

            parameters.SetAnalyticsFeatureScope(DictionariesAnalyticsFeatureScope);

            // The admin page opens only when Run returns true.
            if (dlg.Run(parameters))
            {
                OpenTargetAdminPage();
            }
        }

        /// <summary>
        /// Return matching dictionary with the specified guid
        /// </summary>
        /// <param name="argGUID">Dictionary GUID</param>
        /// <return>Return NULL when dictionary not exists!</return>
        public IEDMS_Dictionary GetDictionary(string argGUID)
        {
            if (string.IsNullOrEmpty(argGUID))
            {
                return null;
            }

            // GUIDs match case-insensitively, and if two dictionaries share a GUID the first wins.
            // A failed load inside GetDictionaryListInternal throws from here.
            return GetDictionaryListInternal().FirstOrDefault(i => argGUID.Equals(i.GetGUID(), StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Return list of I_EDMS_Dictionary objects.
        /// </summary>
        public IEDMS_DictionaryList GetDictionaryList()
        {
            // Returns a new copy on each call, so changes a caller makes to it never reach the
            // cache.
            return GetDictionaryListInternal();
        }

        /// <summary>
        /// Check if dictionary with the specified GUID already exists in
        /// dictionary list.
        /// </summary>
        /// <param name="argGUID">Dictionary GUID</param>
        public bool IsDictionaryExists(string argGUID)
        {
            return GetDictionary(argGUID) != null;
        }

        /// <summary>
        /// Check if specified value exists in dictionary specified with GUID.
        /// </summary>
        /// <param name="argDictionaryGUID">Dictionary GUID</param>
        /// <param name="argValue">Value, which must be validated</param>
        /// <returns>True, if value found in specified dictionary.</returns>
        public bool ValidateValue(string argDictionaryGUID, string argValue)
        {
            // Dictionary GUID is empty or Value is empty
            if (string.IsNullOrEmpty(argDictionaryGUID) || string.IsNullOrEmpty(argValue))
            {
                return false;
            }

            // Check if dictionary with specified GUID exists
            IEDMS_Dictionary dictionary = GetDictionary(argDictionaryGUID);

            // No dictionary found?
            if (dictionary == null)
            {
                return false;
            }

            // Get dictionary items
            IStrings items = dictionary.GetItems();

            // Check all items in dictionary...
            int count = items.GetCount();
            // Linear scan with ordinal, case-sensitive comparison, unlike the case-insensitive
            // GUID lookup: the value "abc" does not match the item "ABC".
            for (int i = 0; i < count; i++)
            {
                string testItem = items.GetItem(i);

                // Found?
                if (argValue.Equals(testItem))
                {
                    return true;
                }
            }

            // Specified item not found in specified dictionary
            return false;
        }

        /// <summary>
        /// Get owner's options page.
        /// </summary>
        public IOptionsPage GetOptionsPage()
        {
            // Each call wraps the same lazily created form in a new page object.
            return new OptionsPage(optionsForm.Value);
        }

        /// <summary>
        /// Returns dictionary list internal implementaton.
        /// </summary>
        private AFSDictionaryList GetDictionaryListInternal()
        {
            // The copy is built under the lock, so callers can iterate it without holding the lock
            // while another thread loads.
            var result = new AFSDictionaryList();
            // After Stop no load is attempted. The result is the cached list, or an empty one if
            // nothing was ever loaded.
            if (!isTerminated)
            {
                // Foreground mode, so a load failure propagates to GetDictionary,
                // GetDictionaryList, IsDictionaryExists and ValidateValue.
                LoadDictionaryList(false);
            }

            lock (loadDictionaryListLock)
            {
                dictionaryList?.ForEach(i => result.Add(i));
            }

            return result;
        }

        private AFSDictionariesForm CreateOptionsForm()
        {
            return new AFSDictionariesForm(this);
        }

        private void AsyncLoadDictionaryList()
        {
            // Background mode logs any loading exception and returns normally instead of
            // rethrowing it.
            Task.Run(() => LoadDictionaryList(true));
        }

        private void AsyncCheckManagementPermissions()
        {
            Task.Run(() => CheckManagementPermissions(true));
        }

        private void LoadDictionaryList(bool isBackgroundMode)
        {
            try
            {
                // The cache is checked inside the lock, so a second caller waits for the first
                // load and then returns without fetching again.
                lock (loadDictionaryListLock)
                {
                    if (dictionaryList != null)
                    {
                        return;
                    }

                    // RunSync blocks this thread until the request completes. If it throws,
                    // dictionaryList stays null because the assignment below is never reached.
                    DTODictionaryList dictList = AsyncHelper.RunSync(() => dictionariesClient.GetDictionariesAsync(sessionId));

                    // Readers take the same lock, so no caller sees the list while it is only
                    // partly filled.
                    dictionaryList = new List<IEDMS_Dictionary>();

                    try
                    {
                        foreach (DTODictionary dictionary in dictList.Items)
                        {
                            var dict = new AFSDictionary(dictionary.Guid, dictionary.Name);
                            // Copies every value string from the transfer object into the new
                            // dictionary's own item list.
                            dictionary.Items.ToList().ForEach(i => dict.GetItems().Add(i));
                            dictionaryList.Add(dict);
                        }
                    }
                    catch
                    {
                        // List is loading from server via web. It can be empty or not fully loaded.
                        // Or some unexpected exception has been thrown during DTO -> DocKit interfaces.
                        // Re-initialize list for next try.
                        dictionaryList = null;
                        // Rethrown so the outer handler logs it and decides whether the caller
                        // sees it.
                        throw;
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error(e, "Load dictionary list error.");
                // Only foreground callers receive the exception; background tasks stop after
                // logging it.
                if (!isBackgroundMode)
                {
                    throw;
                }
            }
        }

        private void CheckManagementPermissions(bool isBackgroundMode)
        {
            try
            {
                lock (checkPermissionsLock)
                {
                    if (hasManagementPermissions.HasValue)
                    {
                        return;
                    }

                    // Assigned only when the call succeeds. An exception leaves it null, so a
                    // later call asks again.
                    hasManagementPermissions = AsyncHelper.RunSync(() => dictionariesClient.HasOperationDictionaryManagement(sessionId));
                }
            }
            catch (Exception e)
            {
                logger.Error(e, "Check management permissions error.");
                if (!isBackgroundMode)
                {
                    throw;
                }
            }
        }

        private void OpenTargetAdminPage()
        {
            IEDMS_DXPServerManager dxpServerManager = DXP.Edms.GetDxpServerManager();
            // Returns silently when there is no server manager or it is not connected.
            if (dxpServerManager == null || !dxpServerManager.IsConnected())
            {
                return;
            }

            // The last argument is 86400, one day in seconds. A null discovery service yields a
            // null URL, which the check below turns into a silent return.
            string url = dxpServerManager.GetDiscoveryService()
                ?.GenerateServiceUrl(dxpServerManager.GetSessionID(), ServiceNameDictionariesUI, string.Empty, true, (int)TimeSpan.FromDays(1).TotalSeconds);

            if (string.IsNullOrEmpty(url))
            {
                return;
            }

            // It can be encoded twice, let's decode it one time:
            url = WebUtility.UrlDecode(url);
            // UseShellExecute passes the URL to the operating system, which opens it with its
            // default handler instead of running it as an executable.
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
        }
    }
}
