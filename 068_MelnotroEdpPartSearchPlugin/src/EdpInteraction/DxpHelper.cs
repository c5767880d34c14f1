/*
 * Connects the part-search engine to the host application. It answers questions about the
 * signed-in user, portal login, vault connections and whether an item can be edited, and passes
 * user actions on as host commands or routed messages. The visible external actions of each
 * command tree are read once and kept in a static cache that every instance shares until
 * ResetCache clears it. Acquiring a part first registers a request with a service and records a
 * statistic, then opens a new component library document and routes the request id to its editor
 * view.
 */
using Melnotro.Edp.PartSearch.Engine.Interfaces;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction.ComponentPlacement;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Analytics;
using Melnotro.Edp.Search.Common.X2;
using Basic;
using DXP;
using RT_ClientServerInterface;
using RT_InterfaceListAdapter;
using RT_SupplierManager;
using RT_TabbedPages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Melnotro.Edp.PartSearch.Plugin.EdpInteraction
{
    class DxpHelper : IDxpHelper
    {
        /// <summary>
        /// Both services are fetched from the factory once, when the class is first used, and every
        /// instance shares them; one records usage statistics and the other creates acquisition
        /// requests.
        /// </summary>
        private static readonly IVaultStatictics VaultStatistics = ServiceFactory.Instance.GetVaultStatistics();
        private static readonly IAcquisitionRequestsService AcquisitionRequestsService = ServiceFactory.Instance.GetAcquisitionRequestsService();

        /// <summary>
        /// Looked up anew on each access rather than stored, so each call uses whatever the utility
        /// returns at that moment.
        /// </summary>
        private static ISupplierManager SupplierManager
        {
            get { return EDP.Utils.GetSupplierManager(); }
        }

        /// <summary>
        /// Starts the named server module on demand and yields null when the start fails or the
        /// module does not implement the acquisition server interface.
        /// </summary>
        private RT_AcquisitionServer.IVaultAcquisitionServer VaultAcquisitionServer
        {
            get
            {
                if (!GlobalVars.Client.StartServer("AcquisitionManager"))
                    return null;
                return GlobalVars.Client.GetServerModuleByName("AcquisitionManager") as RT_AcquisitionServer.IVaultAcquisitionServer;
            }
        }

        public bool IsServiceAvailable()
        {
            return true;
        }

        public IEnumerable<IDxpCommand> EnumCommandsByTreeName(string treeName)
        {
            return GetActionsByTreeNameCached(treeName);
        }

        /// <summary>
        /// Clears the static cache, so the next lookup for any tree reads the host's action list
        /// again and picks up actions whose visibility has changed.
        /// </summary>
        public void ResetCache()
        {
            _actionsCache.Clear();
        }

        /// <summary>
        /// Maps a tree name to the visible actions found on its first lookup; an empty array is
        /// stored as well, so a tree that failed or had no visible actions stays empty until
        /// ResetCache.
        /// </summary>
        private static readonly Dictionary<string, IDxpCommand[]> _actionsCache = new Dictionary<string, IDxpCommand[]>();

        /// <summary>
        /// Returns null both when no client exists and when the host throws, so callers treat a
        /// failure the same as an empty tree.
        /// </summary>
        private rt_basic.IInterfaceList GetActionInterfaceListByTreeName(string treeName)
        {
            try
            {
                return GlobalVars.Client?.GetGUIManager().GetActionListFromTree(treeName);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private IEnumerable<IDxpCommand> EnumActionItemByTreeName(string treeName)
        {
            rt_basic.IInterfaceList actions = GetActionInterfaceListByTreeName(treeName);
            if (actions == null)
                yield break;

            IInterfaceListAdapter actionListAdapter = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter(actions);
            // Skips entries that are not external action items and entries hidden at read time;
            // visibility is captured only when the cache is filled.
            for (int i = 0; i < actionListAdapter.GetCount(); i++)
            {
                var extActionItem = actionListAdapter.Get(i) as IExternalActionItem;
                if (extActionItem == null || !extActionItem.GetVisible())
                    continue;
                yield return new DxpCommand(extActionItem);
            }
        }

        private IEnumerable<IDxpCommand> GetActionsByTreeNameCached(string treeName)
        {
            // ToArray runs the lazy enumerator once, so the host is queried at most once per tree
            // name between resets.
            if (!_actionsCache.ContainsKey(treeName))
            {
                var enumActionItemByTreeName = EnumActionItemByTreeName(treeName);
                _actionsCache[treeName] = enumActionItemByTreeName.ToArray();
            }
            return _actionsCache[treeName];
        }

        public string GetRegistryPath()
        {
            return DXP.GlobalVars.Client.GetClientAPI().SpecialKey_SoftwareMelnotroAppDXP();
        }

        public string GetUserName()
        {
            return DXP.GlobalVars.Client.GetDXPPortal().UserName();
        }

        public void EditComponentSupplierLinks()
        {
            IServerDocumentView currentView = GlobalVars.Client.GetCurrentView();
            if (currentView == null)
                return;

            // Library kinds run the command on the whole document, while sheet kinds append
            // Object=Selected to act on the current selection, giving
            // Action=EditComponentSupplierLinks|Object=Selected; any other kind, or a view without
            // an owner document, does nothing.
            string command = "SCH:ChangeSingleObject";
            string parameters = "Action=EditComponentSupplierLinks";
            switch (currentView.GetOwnerDocument()?.GetKind())
            {
                case "SCHLIB":
                case "HarnessLibrary":
                    DXP.Utils.RunCommand(command, parameters);
                    break;
                case "SCH":
                case "HarnessWiringDiagram":
                case "HarnessLayoutDrawing":
                    parameters += "|Object=Selected";
                    DXP.Utils.RunCommand(command, parameters);
                    break;
            }
        }

        public bool IsPortalLoggedIn()
        {
            // A missing portal counts as not logged in.
            return GlobalVars.Portal?.LoggedIn() ?? false;
        }

        public void SignIn()
        {
            SendMessage("EDMSInterface:Signin", null);
        }

        public void RegisterToA365()
        {
            DXP.Utils.OpenA365Register();
        }

        public void LearnMoreAboutA365()
        {
            DXP.Utils.OpenA365LearnMorePage("component-libraries", "manufacturer-part-search");
        }

        public void ShowSearchOptions()
        {
            ShowOptionsPage("IntegratedLibrary", "Parts Providers");
        }

        public void ShowNetworkActivityOptions()
        {
            ShowOptionsPage("WorkspaceManager", "NetworkActivity");
        }

        public IEnumerable<string> GetSuggestedKeywordParameters()
        {
            // The count is read once when enumeration starts, and each parameter is then fetched
            // lazily with one call.
            int count = SupplierManager.GetSuggestedKeywordParameterCount();
            for (int i = 0; i < count; i++)
            {
                yield return SupplierManager.GetSuggestedKeywordParameter(i);
            }
        }

        public bool GetParamIsVisible(string paramName)
        {
            // Parameters without stored import preferences are treated as hidden.
            var impParam = SupplierManager.FindImportParameterPreferences(paramName);
            if (impParam != null)
            {
                return impParam.Get_Visible();
            }

            return false;
        }

        public void ExportToZipFileCommand(string vaultGuid, IEnumerable<string> componentRevisionGuids, bool addSendReportProposalToErrorMessage = false)
        {
            var parameters = new ParameterList();
            // Materialized once so the statistic and the newline-joined parameter see the same
            // revisions.
            var guidList = componentRevisionGuids.ToList();

            parameters.AddParameter("VaultGUID", vaultGuid);
            parameters.AddParameter("RevisionGUIDs", string.Join("\n", guidList));
            if (addSendReportProposalToErrorMessage)
            {
                // The flag is added only when requested; otherwise the parameter is absent rather
                // than set to false.
                parameters.AddParameter("AddSendReportProposalToErrorMessage", true, true);
            }

            // The download statistic is recorded before the export command is dispatched.
            VaultStatistics.SendStatistic(vaultGuid, guidList, "Download");
            DXP.Utils.MessageRouterSendCommandToModule("IntegratedLibrary:ExportToZip", new StringBuilder(parameters.ToString()), null);
        }

        public bool IsItemEditable(string vaultGuid, string itemGuid)
        {
            if (string.IsNullOrEmpty(vaultGuid))
            {
                return false;
            }

            var vault = Classes.Vault.VaultUtils.GetVaultByGuid(vaultGuid);
            if (vault == null)
            {
                return false;
            }

            var item = vault.ItemByGUID(itemGuid);
            if (item == null)
            {
                return false;
            }

            // A missing vault GUID, vault or item means not editable. Otherwise the item's own
            // update permission decides only when the vault supports PCL control and full PCL
            // control is enabled; if either check is false, the item counts as editable.
            return !EDP.Utils.IsPCLControlSupported(vaultGuid) || !EDP.Utils.IsFullPCLControlEnabled() || item.GetCanUpdate();
        }

        public bool IsEnterpriseVaultConnected()
        {
            return EDP.Utils.GetDXPServerManager()?.GetEnterpriseVault() != null;
        }

        public bool IsContentVaultConnected()
        {
            return Edp.SupplyChain.Afs.Config.Vaults.GetVault(Edp.SupplyChain.Contracts.AfsInteraction.VaultId.ContentVault) != null;
        }

        public bool Acquire(string vaultGuid, string itemRevisionGuid, Edp.SupplyChain.Contracts.Dto.ManufacturerPart selectedPart)
        {
            // The request is created and the statistic sent before the editor is opened, so both
            // happen even when opening the editor returns false.
            string requestId = AcquisitionRequestsService.NewRequest(selectedPart);
            VaultStatistics.SendStatistic(vaultGuid, itemRevisionGuid, "Acquisition");
            return Acquire(requestId);
        }

        private bool Acquire(string requestId)
        {
            // Opens an empty, unnamed component library document and shows it; false is returned
            // when either the document or its editor view is missing.
            var doc = GlobalVars.Client.OpenNewDocument("CmpLib", string.Empty, string.Empty, false);
            if (doc == null)
                return false;
            GlobalVars.Client.ShowDocument(doc);
            var view = doc.GetViewByName("SimpleComponentLibraryEditor");
            if (view == null)
                return false;
            var parameters = new ParameterList();
            parameters.AddParameter("RequestId", requestId);
            // A fresh GUID is generated for the new item on every call, so each acquisition
            // targets a distinct item.
            parameters.AddParameter("ItemGuid", Guid.NewGuid().ToString());

            // True is returned once the command is routed; how the editor handles the request is
            // neither awaited nor checked.
            DXP.Utils.MessageRouterSendCommandToModule("SingleComponentEditor:UpdateFromPartAcquisitionRequest", new StringBuilder(parameters.ToString()), view);
            return true;
        }

        private void ShowOptionsPage(string serverName, string pageName)
        {
            // Builds pipe-separated key=value pairs, for example
            // Server=WorkspaceManager|PageName=NetworkActivity.
            var parameters = "Server=" + serverName + "|PageName=" + pageName;
            SendMessage("Client:SetupPreferences", parameters);
        }

        private void SendMessage(string command, string commandParameters)
        {
            var client = GlobalVars.Client;
            // When the client is null or is not a process launcher, the ?. call skips the send
            // together with its GetCurrentView argument, so nothing happens.
            var clientAsLauncher = client as IProcessLauncher;
            // Empty parameters are passed as null with length 0; otherwise the length is the
            // character count of the parameter string.
            var parameters = !string.IsNullOrEmpty(commandParameters) ? new StringBuilder(commandParameters) : null;
            clientAsLauncher?.SendMessage(new StringBuilder(command), parameters, commandParameters?.Length ?? 0, client.GetCurrentView());
        }
    }
}
