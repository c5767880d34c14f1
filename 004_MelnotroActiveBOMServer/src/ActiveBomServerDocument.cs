/*
 * Owns one BillOfMaterials for a project, exposes its manager through two manager-owner
 * interfaces, and keeps it current by reacting to client notifications. Notifications arrive
 * through the NotificationBus, go first to the view, and are then dispatched by interface type.
 * Most change events either set a pending-refresh flag or ask for a BOM update. Pending refreshes
 * run when this view gets focus or a portal notification arrives. Updates run only while the view
 * is visible and focused; otherwise they are deferred until the view becomes visible or is
 * refreshed. Comment-thread calls are delegated to Bom.Comments and the items view.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Melnotro.ActiveBOM.Contracts;
using Melnotro.ActiveBOM.Proxy;
using Melnotro.ActiveBOM.Server.Notifications;
using Melnotro.ActiveBOM.Server.ViewModels;
using Melnotro.Assembler.Server;
using Melnotro.BOM;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Common.UI.Controls.PartSearch.Parameters;
using Melnotro.BOM.Common.UI.Proxy.PartSearch;
using Melnotro.BOM.Common.UI.Views.Services;
using Melnotro.BOM.Proxy;
using Melnotro.BOM.Service;
using Melnotro.BOM.Service.ChangeTracking;
using Melnotro.BOM.Service.ChangeTracking.Events;
using Melnotro.BOM.Service.References;
using Melnotro.BOM.Service.Services;
using Melnotro.BOM.Service.Utils;
using Melnotro.BOM.Store;
using Melnotro.BOM.Workflow.Services;
using Melnotro.Common.Host;
using Melnotro.Documentation.Manufacturing.Export.Contracts;
using Melnotro.Documentation.Server;
using Melnotro.DomainModel.VaultServices;
using Melnotro.Edp.Classes.Enums;
using Melnotro.Edp.Extensions;
using Melnotro.Edp.PartSearch.Interfaces;
using Melnotro.BOM.Common.UI.Utils;















using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.Classes.Interfaces;
using Melnotro.PcbPrinting.Extensions;
using Melnotro.SupplyChain.Views;
using DXP;
using InteractiveProperties.Contracts;
using Rt_Comments.Interfaces;
using RT_ClientServerInterface;
using RT_Workspace;
using TaskDialog;
using IProject = RT_Workspace.IProject;

namespace Melnotro.ActiveBOM.Server
{
    public sealed class ActiveBomServerDocument : ServerDocument, Melnotro.BOM.IBomManagerOwner, RT_BOM2.IBomManagerOwner, Notifications.INotifiable, ICommentedDocument2
    {
        /// <summary>
        /// Modified is wired so BOM edits mark this document modified. Registration on the bus
        /// comes last because ReceiveNotification uses View, which must already exist.
        /// </summary>
        public ActiveBomServerDocument(IServerModule serverModule, string kind, string fileName, IProject project):
            base(serverModule, kind, fileName)
        {
            Project = project;
            Bom = new BillOfMaterials(Project);
            Bom.Modified += Bom_Modified;
            
            View = new ActiveBomServerDocumentView("ActiveBomEditor", this);
            View.GettingVisible += View_GettingVisible;
            View.MainDocumentView.KeyDown += MainDocumentView_KeyDown;

            AddView(View);

            GlobalVars.Client.BroadcastNotification(new DocumentNotification(36, this, null));
                        
            NotificationBus.SingleInstance.Register(this);
        }

        private void MainDocumentView_KeyDown(object sender, KeyEventArgs e)
        {
            // F11 shows the interactive properties panel through the same message sent on first
            // focus.
            if(e.Key == Key.F11)
            {
                DisplayPropertiesPanel();
            }
        }

        public IProject Project { get; }
        public BillOfMaterials Bom { get; }
        public ActiveBomServerDocumentView View { get; }

        /// <summary>
        /// Set by RequireRefreshBom and cleared by StartRefreshingIfRequired, both under
        /// bomRefreshRequiredLock.
        /// </summary>
        volatile bool bomRefreshRequired;
        
        readonly object bomRefreshRequiredLock = new object();
        /// <summary>
        /// Makes the properties panel open automatically on the first focus only.
        /// </summary>
        bool activatedAtLeastOnce;
        /// <summary>
        /// Records an update that was asked for while the view was hidden or unfocused;
        /// OnNeedUpdateBom and StartRefreshingIfRequired read and clear it.
        /// </summary>
        bool bomUpdateRequired;

        /// <summary>
        /// While true, every notification is ignored, including forwarding to the view.
        /// </summary>
        public bool SuspendNotification { get; set; }

       #region INotifiable implementation

        void INotifiable.ReceiveNotification(INotification notification)
        {
            if (SuspendNotification)
                return;

            // Only the first matching interface branch runs, so a notification that implements
            // several interfaces is handled as a document notification first.
            View.ReceiveNotification(notification);

            if (notification is IDocumentNotification documentNotification)
                HandleDocumentNotification(documentNotification);
            else if (notification is IPortalNotification portalNotification)
                HandlePortalNotification(portalNotification);
            else if (notification is IEDM_Notification edmNotification)
                HandleEdmNotification(edmNotification);
            else if (notification is ITypedNotification typedNotification)
                HandleTypedNotification(typedNotification);
      }

        #endregion

        #region ServerDocument overrides

        public override string SetFileName(string argFileName)
        {
            // The manager's file name is updated before the base class records the new name.
            Bom.Manager.DocumentFileName = argFileName;
            return base.SetFileName(argFileName);
        }

        /// <summary>
        /// Pending source compilation runs before the manager is handed out, so callers see current
        /// sources.
        /// </summary>
        BOM.IBomManager Melnotro.BOM.IBomManagerOwner.GetBomManager()
        {
            Bom.CompileSourceDocumentsIfNeeded();

            return Bom.Manager;
        }

        public RT_BOM2.IBomManager GetBomManagerForCompare(RT_BOM2.IBomManager sourceBomManager)
        {
            // The given manager is unwrapped from its proxy, compared against this BOM's manager,
            // and the result is wrapped in a compare proxy.
            return new ProxyActiveBomCompareManager(
                ActiveBomCompareManager.Create(Bom.Manager, sourceBomManager.GetBomManagerFromProxy()));
        }
        
        RT_BOM2.IBomManager RT_BOM2.IBomManagerOwner.GetBomManager()
        {
            // Same as the other GetBomManager, but wrapped in a proxy for the RT_BOM2 interface.
            Bom.CompileSourceDocumentsIfNeeded();
            return new ProxyActiveBomManager(Bom.Manager);
        }

        protected override void OnClosing()
        {
            // Statistics are recorded before disposal. The document leaves the bus and drops its
            // Modified handler before Bom is disposed, so no notification or event reaches a
            // disposed BOM.
            Bom.TrackDocumentStatistics();

            NotificationBus.SingleInstance.Unregister(this);

            Bom.Modified -= Bom_Modified;
            Bom.Dispose();
        }

        protected override bool FileLoad()
        {
            using (LongOperation.BeginEnd())
            {
                var fileName = GetFileName();

                // A missing file is not an error: a new BOM is built through OnNeedUpdate. Load
                // always reports success.
                if (File.Exists(fileName))
                    Bom.LoadFromFile(fileName);
                else
                    Bom.OnNeedUpdate();
            }

            return true;
        }

        protected override bool FileSave(string argKind)
        {
            using (LongOperation.BeginEnd())
                Bom.Manager.SaveDocument();

            return true;
        }
        #endregion

        /// <summary>
        /// The window handles are compared. With no current view, the null-propagated handle never
        /// equals this view's, so the result is false.
        /// </summary>
        bool IsDocumentFocused =>
            GlobalVars.Client.GetCurrentView()?.GetHandle() == View.GetHandle();

        static IClient Client => GlobalVars.Client;
        
        #region Notification handling
        bool IsActiveBomDocumentNotification(IDocumentNotification notification) =>
            notification.GetServerDocument() is ActiveBomServerDocument activeBomDocument && activeBomDocument == this;
        
        void HandleDocumentNotification(IDocumentNotification notification)
        {
            var code = notification.GetCode();

            // Do not accept any changes if the client is quitting, but do save the document.
            if (Client.IsQuitting() && code != (int)Rt_ServerDocumentNotificationCode.CND_SAVE_SERVER_DOCUMENT)
                return;

            switch (code)
            {
                case (int)Rt_ServerDocumentNotificationCode.CND_SERVER_DOCUMENT_CHANGED:
                {
                    // Changes to other documents are ignored; this one only marks a refresh as
                    // pending.
                    if (!IsActiveBomDocumentNotification(notification))
                        break;

                    RequireRefreshBom();

                    break;
                }

                case (int)Rt_ServerDocumentNotificationCode.CND_VIEW_GOT_FOCUS:
                {
                    if (!IsActiveBomDocumentNotification(notification))
                        break;

                    // On focus, pending refreshes run first. The properties panel opens once
                    // unless the module suppresses it, and then pending source compilation runs.
                    StartRefreshingIfRequired();
                    
                    if (!activatedAtLeastOnce)
                    {
                        var server = (ActiveBomServerModule)GetServerModule();
                        if (!server.SuppressIppPromotion)
                        {
                            DisplayPropertiesPanel();
                        }

                        activatedAtLeastOnce = true;
                    }

                    Bom.CompileSourceDocumentsIfNeeded();

                    break;
                }

                case (int)Rt_ServerDocumentNotificationCode.CND_SAVE_SERVER_DOCUMENT:
                {
                    // This checks the modified state of whichever document the notification names,
                    // not necessarily this one.
                    if (!notification.GetServerDocument().GetModified())
                        break;

                    OnNeedUpdateBom();

                    break;
                }

                case (int)Rt_ServerDocumentNotificationCode.CND_AFTER_COMPILING_A_PROJECT:
                case (int)Rt_ServerDocumentNotificationCode.CND_AFTER_COMPILING_A_PROJECT_AT_LEAST_ONE_ERROR:
                case (int)Rt_ServerDocumentNotificationCode.CND_VALIDATE_COMPONENTS_ON_LINKS:
                case (int)Rt_ServerDocumentNotificationCode.CND_BEFORE_DOCUMENT_OPEN:
                case (int)Rt_ServerDocumentNotificationCode.CND_PFT_CHECK_SAVE_INTEGRITY:
                case Notifications.ActiveBomNotificationCode.VariantActivated:
                {
                    // Compile, validation, open, integrity and variant events update the BOM,
                    // except in the free-documents project.
                    if(IsPartOfFreeDocumentsProject)
                        break;

                    OnNeedUpdateBom();
                    break;
                }

                case (int) Rt_ServerDocumentNotificationCode.CND_PCB_DOC_COMPONENTS_VALIDATED:
                {
                    // PCB events only tell the PCB source that it may have changed; no update is
                    // requested here.
                    Bom.SourcePcb.NotifyCouldChange();
                    break;
                }

                case (int)Rt_ServerDocumentNotificationCode.CND_BOARD_EPURE_BUILDED:
                {
                    Bom.SourcePcb.NotifyCouldChange();
                    break;
                }

                case (int)Rt_ServerDocumentNotificationCode.CND_PCB_DOC_ADDITION:
                {
                    // A new PCB document triggers a related-BOM refresh only when no related BOMs
                    // are listed yet.
                    if(View.MainDocumentView.Model.BomViewModel.RelatedBomManager.Items.Count == 0)
                        RefreshRelatedBoms();
                    break;
                }
            }
        }

        void HandlePortalNotification(IPortalNotification notification)
        {
            // Only portal code 20 is handled; it runs any pending refresh.
            if (notification.GetCode() == 20)
            {
                StartRefreshingIfRequired();
            }
        }

        void HandleEdmNotification(IEDM_Notification notification)
        {
            switch (notification.GetCode())
            {
                case (int)Rt_EDMS.Rt_EDMS_Items_Locked_Status_Notification_Types.CND_EDMS_ITEMS_LOCKED_CHANGED:
                {
                    var guid = notification.GetDItemGUID();

                    // An empty GUID is ignored. Otherwise a refresh is queued only if some BOM
                    // item's vault supply info has the same GUID, compared case-insensitively.
                    if (!string.IsNullOrEmpty(guid))
                    {
                        var vaultItems = GetItemsVaultSupplyInfos();

                        var needRefresh = vaultItems.Any(vsi => string.Equals(vsi.ItemGuid, guid, StringComparison.OrdinalIgnoreCase));

                        if (needRefresh)
                        {
                            RequireRefreshBom();
                        }
                    }

                    break;
                }
            }
        }

        void HandleTypedNotification(ITypedNotification notification)
        {
            var code = notification.GetNotificationCode();

            // Codes 24 and 25 refresh related BOMs for any notification type. The batch-release
            // check below is independent, so both can run for one notification.
            if(code is 24 or 25)
                RefreshRelatedBoms();

            if (notification.GetNotificationType() == "melnotro.dxp.edm" &&
                code == (int)Rt_EDMS.Rt_EDM_Cat_Notification_Types.EDM_Cat_RevisionsBatchReleased)
            {
                if (notification.GetNotificationData() is Rt_EDMS.IDataForEDM_BatchReleaseNotification status)
                {
                    var vaultItems = GetItemsVaultSupplyInfos();

                    // Item GUIDs are upper-cased into a set, and null or empty ones are dropped.
                    // For example, item "ab12" and released revision "AB12" both become "AB12" and
                    // match.
                    var guids = new HashSet<string>(vaultItems.Select(i => i?.ItemGuid?.ToUpper()).Where(i => !string.IsNullOrEmpty(i)));

                    var count = status.GetRevisionsCount();

                    for (var i = 0; i < count; ++i)
                    {
                        var key = status.GetRevisions(i)?.GetItemGUID()?.ToUpper();

                        if(!string.IsNullOrEmpty(key) && guids.Contains(key))
                        {
                            RequireRefreshBom();
                            // One match is enough, because the refresh is a single flag.
                            break;
                        }
                    }
                }
            }
        }

        void RefreshRelatedBoms()
        {
            View.MainDocumentView.Model.BomViewModel.RelatedBomManager?.Refresh();
        }

        IEnumerable<IBomVaultSupplyInfo> GetItemsVaultSupplyInfos()
        {
            // The whole item tree is flattened each call, and only vault-backed supply infos are
            // kept.
            return Bom.Items.Flatten()
                .Select(i => i.CatalogItem.SupplyInfo).OfType<IBomVaultSupplyInfo>();
        }

        void Bom_Modified(object sender, EventArgs e)
        {
            NotifyModified();
        }


        void StartRefreshingIfRequired()
        {
            bool shouldRefresh;
            bool updateRequired = false;
            // The pending refresh and any deferred update are claimed together under the lock, and
            // only once the client is initialized. Otherwise the flag stays set for the next
            // trigger. The work itself runs outside the lock. For example, with both flags set,
            // both are cleared, two refresh tasks start, and then OnNeedUpdateBom runs; it sets
            // bomUpdateRequired again if the view is still hidden or unfocused.
            lock (bomRefreshRequiredLock)
            {
                if (bomRefreshRequired && Client.IsInitialized())
                {
                    shouldRefresh = true;
                    bomRefreshRequired = false;
                    updateRequired = bomUpdateRequired;
                    bomUpdateRequired = false;
                }
                else
                {
                    shouldRefresh = false;
                }
            }

            if (shouldRefresh)
            {
                InvokeRefreshTask(Bom.RefreshSuppliersAsync());
                InvokeRefreshTask(Bom.RefreshPartExtraDataAsync());

                if (updateRequired)
                    OnNeedUpdateBom();
            }
        }


        void InvokeRefreshTask(Task task)
        {
            // The refresh methods have already been called on the calling thread. Only attaching
            // BillOfMaterials.OnRefreshException to the returned task is posted to the UI
            // dispatcher.
            Application.Current.Dispatcher.InvokeAsync(() =>
            {
                task.OnException(BillOfMaterials.OnRefreshException).ForgetOkIfCanceled();
            });
        }


        void RequireRefreshBom()
        {
            lock (bomRefreshRequiredLock)
            {
                bomRefreshRequired = true;
            }
        }


        public void OnNeedUpdateBom(bool onlyIfRequired = false)
        {
            // With onlyIfRequired, nothing happens unless an update was deferred. An update runs
            // only when the view is both visible and focused; otherwise it is recorded for later.
            // For example, a save while another document has focus sets the flag, and
            // View_GettingVisible retries it.
            if (onlyIfRequired && !bomUpdateRequired)
                return;
                
            if (View.IsVisible && IsDocumentFocused)
            {
                Bom.OnNeedUpdate();
                bomUpdateRequired = false;
            }
            else
            {
                bomUpdateRequired = true;
            }
        }


        void View_GettingVisible (object sender, EventArgs eventArgs)
        {
            // Becoming visible retries only a deferred update, never a fresh one.
            OnNeedUpdateBom(true);
        }
        
        void DisplayPropertiesPanel()
        {
            var param1 = new StringBuilder("InteractiveProperties:DisplayInteractivePropertiesPanel");
            var param2 = new StringBuilder("Action=Show|SetFocus=False");

            (Client as IProcessLauncher)?.SendMessage(param1, param2, 10000, View);
        }
        #endregion

        /// <summary>
        /// A null Project makes this false.
        /// </summary>
        public bool IsPartOfFreeDocumentsProject => Project?.DM_ObjectKind() ==
            TWorkspaceObjectId.WS_FREE_DOCUMENTS_PROJECT;

        #region ICommentedDocument2 implementation
        
        void ICommentedDocument2.ClearCommentThreads()
        {
            Bom.Comments.ClearCommentThreads();

            // Clearing threads also resets the view's active thread so it does not show a removed
            // one.
            View.MainDocumentView.ItemsView.Comments.ResetActiveThread(true);
        }

        void ICommentedDocument2.SetCommentThreads(ICommentThreadList argThreads)
        {
            Bom.Comments.SetCommentThreads(argThreads);
        }

        void ICommentedDocument2.AddCommentThread(ICommentThread argThread)
        {
            Bom.Comments.AddCommentThread(argThread);
        }

        void ICommentedDocument2.RemoveCommentThread(string argThreadId)
        {
            Bom.Comments.RemoveCommentThread(argThreadId);
        }

        void ICommentedDocument2.UpdateCommentThread(ICommentThread argThread)
        {
            Bom.Comments.UpdateCommentThread(argThread);
        }

        bool ICommentedDocument2.IsCommentThreadAdded(string argThreadId) =>
            Bom.Comments.IsCommentThreadAdded(argThreadId);

        void ICommentedDocument2.SetActiveCommentThread(string argThreadId, bool argShowPopup)
        {
            SetActiveCommentThread(argThreadId, argShowPopup);
        }

        void ICommentedDocument2.SetActiveCommentThreadShowPopup(string argThreadId, int argX, int argY)
        {
            SetActiveCommentThread(argThreadId, true, new Point(argX, argY));
        }

        void ICommentedDocument2.ClearActiveCommentThread()
        {
            View.MainDocumentView.ItemsView.Comments.ResetActiveThread(true);
        }

        void SetActiveCommentThread(string threadId, bool showPopup, Point? specificPosition = null)
        {
            void SetActive()
            {
                // An unknown thread id is ignored silently.
                if (!Bom.Comments.TryGetThread(threadId, out var thread))
                    return;

                View.MainDocumentView.ItemsView.Comments.SetActiveThread(thread, showPopup, specificPosition);
            }

            // Before the BOM is initialized, Dispatcher.Invoke blocks until the current thread's
            // dispatcher reaches idle priority and then tries the lookup.
            if (Bom.Initialized)
                SetActive();
            else
                Dispatcher.CurrentDispatcher.Invoke(SetActive, DispatcherPriority.ApplicationIdle);
        }
        #endregion
    }
}
