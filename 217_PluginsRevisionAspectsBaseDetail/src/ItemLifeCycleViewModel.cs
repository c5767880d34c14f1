/*
 * Loads and shows an item's lifecycle history in three asynchronous stages. SetState cancels
 * earlier results, clears shared state and requests the item with its revisions and lifecycle
 * state changes. HandleGetItem then requests the item's lifecycle definition and revision naming
 * scheme in parallel. Each of those two handlers stores its result under a lock and calls
 * HandleRetrievalDone, which builds everything only once all three results are present, then
 * updates the summary frame and message panel. Revision lifecycle notifications restart the
 * sequence.
 */
using System.Windows.Controls;
using DXP;
using Plugins.RevisionAspects.BaseDetails.Wpf.ItemLifeCycle.Classes;
using Plugins.RevisionAspects.BaseDetails.Wpf.Properties;
using VaultExplorer.Common.Entities.SDK;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Common.Utils;
using VaultExplorer.Common.Wpf.ViewModels;

namespace Plugins.RevisionAspects.BaseDetails.Wpf.ItemLifeCycle
{
    public class ItemLifeCycleViewModel : RevisionAspectViewModelBase
    {
        /// <summary>
        /// Identifies this tab to the summary frame, both when retrieval starts and when the
        /// summary is updated.
        /// </summary>
        private const string LifeCycleTabGuid = "B7853954-5A76-40A1-A555-A89FFC228889";

        /// <summary>
        /// Guards the three result fields. Both second-stage handlers store their result and call
        /// HandleRetrievalDone inside it, so only the one finishing last sees both results set and
        /// runs the build.
        /// </summary>
        private readonly object lockLastResults = new object();

        private readonly RevisionScheme revisionScheme =
            new RevisionScheme();
        private readonly LifecycleDefinition lifecycleDefinition =
            new LifecycleDefinition();
        private string messagePanelDisplayText;
        private bool isMessagePanelVisible;
        /// <summary>
        /// A non-null result means its response has arrived; itemResult is stored even when its
        /// request failed.
        /// </summary>
        private IULB_ItemsResult itemResult;
        private IULB_LifeCycleDefinitionsResult definitionResult;
        private IULB_RevisionNamingSchemesResult schemeResult;

        /// <summary>
        /// Created once, then cleared and refilled for each load; GetSummaryString reads it.
        /// </summary>
        public ReleasedItem ReleasedItem { get; } = new(false);

        public string MessagePanelDisplayText
        {
            get => messagePanelDisplayText;
            set => Set(ref messagePanelDisplayText, value);
        }

        public bool MessagePanelVisible
        {
            get => isMessagePanelVisible;
            set => Set(ref isMessagePanelVisible, value);
        }

        public UserControl View
        {
            get;
            set;
        }

        public ItemLifeCycleViewModel()
        {
            this.MessagePanelVisible = false;
            this.MessagePanelDisplayText = string.Empty;
        }

        /// <summary>
        /// Results still held from the previous load are cancelled before Clear drops the
        /// references to them. With no vault or item the method stops after clearing, so no request
        /// is made and the message panel is left as it was.
        /// </summary>
        public override void SetState(
            IEDMS_Vault vault,
            IULB_Item item,
            IULB_ItemRevision revision)
        {
            base.SetState(vault, item, revision);

            lock (lockLastResults)
            {
                if (schemeResult != null)
                {
                    schemeResult.CancelCallback();
                    schemeResult = null;
                }
                if ( definitionResult != null)
                {
                    definitionResult.CancelCallback();
                    definitionResult = null;
                }
                if (itemResult != null)
                {
                    itemResult.CancelCallback();
                    itemResult = null;
                }
            }
            Clear();
            if (vault == null || item == null)
                return;
            // Marks the aspect summary as being retrieved before the request goes out; the
            // handlers later mark it updated.
            if (this.RevisionDetailsFrame != null)
            {
                this.RevisionDetailsFrame.SetOnSummaryFrame_RetrievingAspectSummary(
                    LifeCycleTabGuid);
            }

            // HandleGetItem runs when the item, its revisions and its lifecycle state changes
            // arrive together in one response.
            var asyncCallback = new AsyncCallbackDXP();
            asyncCallback.OnRecieveResult +=
                this.HandleGetItem;

            this.ShowMessage(Resources.Text_RetrievingLifecycleInf);
            IEDMS_VaultHelper.GetItemsByGUID(vault, item.GetGUID(), new TEDMS_GetOptionSet(new[]
                {
                    TEDMS_GetOption.GetItemRevisions,
                    TEDMS_GetOption.GetLifeCycleStateChanges,
                }),
                new TEDMS_VaultFlagSet(new[] {TEDMS_VaultFlag.DoNotReportErrors,}),
                asyncCallback,
                null);
        }

        /// <summary>
        /// The checks run in order and the first match wins. Example: a revision with three states
        /// whose latest is not initial reports two transitions (3 - 1). With one non-initial state,
        /// it names that state's caption. If the latest state is initial, it reports not yet
        /// released, whatever the count.
        /// </summary>
        public override string GetSummaryString()
        {
            if (this.ReleasedItem == null || this.ReleasedItem.RevisionCount == 0)
            {
                return Resources.Text_NolifecycleInfAvailable;
            }
            var revision = this.ReleasedItem.FindRevisionByGuid(this.Revision.GetGUID());
            if (revision == null || revision.LatestRevisionState == null)
            {
                return Resources.Text_ItemLifecycleInf;
            }
            if (revision.LatestRevisionState.State.IsInitialState)
            {
                return string.Format(Resources.Text_RevisionHasNotYetBeenReleased, Revision.GetHRID());
            }
            if (revision.States.Count > 1)
            {
                return string.Format(Resources.Text_RevisionHasUndergone, Revision.GetHRID(), revision.States.Count - 1);
            }
            return string.Format(Resources.Text_RevisionIsInTheState, Revision.GetHRID(), revision.LatestRevisionState.State.Caption);
        }

        public override string GetRetrievingSummaryString() => Resources.Text_RetrievingLifecycleInf;

        public override string GetNoSummaryString() => Resources.Text_LifecycleInfNotAvailable;

        /// <summary>
        /// Accepts either the SDK notification interface or the RevisionVaultAction class.
        /// Schedule, lifecycle and lifecycle state change actions reload everything through
        /// SetState with the current vault, item and revision; other actions are ignored.
        /// </summary>
        public override void ReceiveNotification(object argNotification)
        {
            base.ReceiveNotification(argNotification);

            if (!VaultExplorer.Common.Utils.Helpers.Supports(argNotification, typeof(IVEN_Revision_VaultAction)) &&
                !(argNotification is VaultExplorer.Common.Entities.SDK.Notifications.RevisionVaultAction)) return;
            var action = IVEN_Revision_VaultActionHelper.GetAction(
                argNotification as IVEN_Revision_VaultAction);

            switch (action)
            {
                case TVaultActionNotification.VaultActionRevisionAssignSchedule:
                case TVaultActionNotification.VaultActionRevisionLifeCycle:
                case TVaultActionNotification.VaultActionRevisionLifeCycleStateChange:
                    this.SetState(this.Vault, this.Item, this.Revision);
                    break;
            }
        }

        /// <summary>
        /// Resets all loaded state without cancelling anything, which is why SetState cancels held
        /// results before calling it.
        /// </summary>
        private void Clear()
        {
            this.revisionScheme.Clear();
            this.lifecycleDefinition.Clear();
            this.itemResult = null;
            this.definitionResult = null;
            this.schemeResult = null;
            this.ReleasedItem.Clear();
        }

        /// <summary>
        /// Second stage: stores the item result and, if an item came back, starts the definition
        /// and scheme requests using GUIDs read from that first item.
        /// </summary>
        private void HandleGetItem(object sender, AsyncCallbackEventArgs e)
        {
            this.itemResult = e.Result as IULB_ItemsResult;
            if (!IEDM_AsyncResultHelper.GetOutput(itemResult).GetSuccess())
            {
                // On failure itemResult is still set but the other two results are null, so
                // HandleRetrievalDone returns at once and the message and summary are set here.
                this.HandleRetrievalDone();
                this.ShowMessage(Resources.Text_LifecycleInfNotAvailable);
                this.RevisionDetailsFrame.SetOnSummaryFrame_UpdateAspectSummary(LifeCycleTabGuid);
                return;
            }
            // A successful response with no item ends the load here. Only itemResult is set, so
            // HandleRetrievalDone never reaches the build for this load.
            if (IULB_ItemsResultHelper.GetFirstItem(itemResult) == null)
            {
                this.ShowMessage(Resources.Text_LifecycleInfNotAvailable);
                this.RevisionDetailsFrame.SetOnSummaryFrame_UpdateAspectSummary(LifeCycleTabGuid);
                return;
            }
            // The definition and scheme requests run independently and may complete in either
            // order; the lock and the gate in HandleRetrievalDone handle both orders.
            var callback =
                new AsyncCallbackDXP();
            callback.OnRecieveResult +=
                this.HandleGetDefinition;
            IEDMS_VaultHelper.GetLifeCycleDefinitionsByGUID(
                this.Vault,
                IULB_ItemsResultHelper.GetFirstItem(itemResult).GetLifeCycleDefinitionGUID(),
                new TEDMS_VaultFlagSet(),
                callback,
                null);

            var schemeCallback =
                new AsyncCallbackDXP();
            schemeCallback.OnRecieveResult +=
                this.HandleGetScheme;
            IEDMS_VaultHelper.GetRevisionNamingSchemesByGUID(this.Vault,
                IULB_ItemsResultHelper.GetFirstItem(itemResult).GetRevisionNamingSchemeGUID(),
                new TEDMS_VaultFlagSet(),
                schemeCallback,
                null);
        }

        /// <summary>
        /// A result of the wrong type, or a failed one, is dropped without setting
        /// definitionResult. The build then does not run for this load, and the message panel keeps
        /// its current text.
        /// </summary>
        private void HandleGetDefinition(
            object sender,
            AsyncCallbackEventArgs e)
        {
            if (!(e.Result is IULB_LifeCycleDefinitionsResult result))
            {
                return;
            }
            if (!IEDM_AsyncResultHelper.GetOutput(result).GetSuccess())
            {
                return;
            }
            lock (this.lockLastResults)
            {
                this.definitionResult = result;
                this.HandleRetrievalDone();
            }
        }

        /// <summary>
        /// Returns at once until the item, definition and scheme results are all present. Then it
        /// fills the definition, the scheme and ReleasedItem in that order, returning early at the
        /// first one that is missing or rejected. The finally block still updates the summary and,
        /// unless ReleasedItem accepted the data, shows the not-available message.
        /// </summary>
        private void HandleRetrievalDone()
        {
            var success = false;

            if (this.schemeResult == null || this.definitionResult == null
                                          || this.itemResult == null)
                return;

            try
            {
                if (IULB_LifeCycleDefinitionsResultHelper.
                        GetFirstLifeCycleDefinition(this.definitionResult) == null
                    || !this.lifecycleDefinition.SetStateFromObject(
                        IULB_LifeCycleDefinitionsResultHelper.GetFirstLifeCycleDefinition(
                            this.definitionResult),
                        this.Vault.TaskServiceIsAvailable()))
                {
                    return;
                }
                if (IULB_RevisionNamingSchemesResultHelper.GetFirstRevisionNamingScheme(this.schemeResult) == null
                    || !this.revisionScheme.SetStateFromObject(
                        IULB_RevisionNamingSchemesResultHelper.GetFirstRevisionNamingScheme(this.schemeResult)))
                {
                    return;
                }
                // ReleasedItem is built from the scheme and definition prepared above plus the
                // first item, its revisions and its state changes. Only a true return hides the
                // message panel.
                if (this.ReleasedItem.SetStateItem(
                        this.Vault,
                        this.revisionScheme,
                        this.lifecycleDefinition,
                        IULB_ItemsResultHelper.GetFirstItem(this.itemResult),
                        IULB_ItemsResultHelper.GetItemRevisions(
                            this.itemResult),
                        IULB_ItemsResultHelper.GetLifeCycleStateChanges(
                            this.itemResult)))
                {
                    this.HideMessage();
                    success = true;
                }
            }
            finally
            {
                this.RevisionDetailsFrame.SetOnSummaryFrame_UpdateAspectSummary(
                    LifeCycleTabGuid);
                if (!success)
                {
                    this.ShowMessage(Resources.Text_LifecycleInfNotAvailable);
                }
            }
        }

        /// <summary>
        /// Mirrors HandleGetDefinition for the naming scheme: wrong-type or failed results are
        /// dropped; otherwise the result is stored under the lock and the build is attempted.
        /// </summary>
        private void HandleGetScheme(
            object sender,
            AsyncCallbackEventArgs e)
        {
            var result = e.Result as IULB_RevisionNamingSchemesResult;
            if (result == null)
            {
                return;
            }
            var success = IEDM_AsyncResultHelper.GetOutput(result).GetSuccess();
            if (!success)
            {
                return;
            }
            lock (this.lockLastResults)
            {
                this.schemeResult = result;
                this.HandleRetrievalDone();
            }
        }

        private void ShowMessage(string message)
        {
            this.MessagePanelDisplayText = message;
            this.MessagePanelVisible = true;
        }

        private void HideMessage()
        {
            this.MessagePanelVisible = false;
        }
    }
}
