/*
 * Shows the verification step: the model's electrical and component warnings, each wrapped in a
 * row view model, with cached collection views and a derived step status. The auto-assign command
 * works through every missing-model warning in turn. For each one, AssignModel adds a temporary
 * SIM implementation to the schematic component, tries four sources in a fixed order, falls back
 * to the repository's single-model assignment, and removes the implementation again if nothing was
 * assigned. Each row that succeeds is replaced by an auto-assigned or partly auto-assigned
 * warning, and verification is restarted through the repository after the loop. One cancellation
 * token source is replaced at the start of each run and cancelled by the stop command; it is
 * checked between rows and before each source search.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using DevExpress.Data.Extensions;
using DXP;
using EDP;
using Rt_EDMS;
using RT_IntegratedLibrary;
using RT_Workspace;
using SCHInterfaces;
using Melnotro.Controls.Wpf;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using Melnotro.Simulation.Common.DocumentViews.Models;
using Melnotro.Simulation.Common.DocumentViews.Models.Verification;
using Melnotro.Simulation.Common.DocumentViews.Repositories;
using Rt_Schematic;
using Utils = Melnotro.Simulation.Common.DocumentViews.Helpers.Utils;

namespace Melnotro.Simulation.Common.DocumentViews.ViewModels.Verification
{
    public class VerificationViewModel : BaseStepViewModel
    {
        /// <summary>
        /// Static and keyed by component unique id, so every instance shares one history and it
        /// outlives this view model. Each assignment attempt replaces the entry for its component.
        /// </summary>
        private static readonly Dictionary<string, List<string>> autoAssignSearchHistory = new Dictionary<string, List<string>>();

        /// <summary>
        /// Returns the stored list itself when one exists; otherwise it returns a new empty list
        /// that is not stored.
        /// </summary>
        public static List<string> GetAutoAssignSearchHistory(RT_Workspace.IComponent component)
        {
            if (autoAssignSearchHistory.TryGetValue(component.DM_UniqueId(), out List<string> res))
            {
                return res;
            }

            return new List<string>();
        }

        private readonly IRepository repository;
        private readonly VerificationModel model;

        private ICollectionView componentCheckWarningsView;
        private ICollectionView electricalCheckWarningsView;

        private ICommand runAutoAssignAsyncCommand;
        private ICommand stopAutoAssignCommand;

        private bool isAutoAssignInProgress;

        private CancellationTokenSource cancellationTokenSource;

        public VerificationViewModel(VerificationModel model, IRepository repository)
        {
            this.model = model;
            this.repository = repository;

            ElectricalCheckWarnings = new ObservableCollectionEx<ElectricalCheckWarningViewModel>();
            ElectricalCheckWarnings.AddRangeSuppressChangeEvents(model.ElectricalWarnings.Select(x => new ElectricalCheckWarningViewModel(x)));

            ComponentCheckWarnings = new ObservableCollectionEx<ComponentCheckWarningViewModel>();
            ComponentCheckWarnings.AddRangeSuppressChangeEvents(model.ComponentWarnings.Select(x => new ComponentCheckWarningViewModel(x)));
            // Created here so that StopAutoAssign has a source to cancel even before any run. Each
            // run replaces it.
            cancellationTokenSource = new CancellationTokenSource();
        }

        public override string StepName => model?.StepName;

        /// <summary>
        /// Unknown wins when repository data is invalid, or the step is active or disabled.
        /// Otherwise, for example, no electrical warnings plus one MissingModels row gives
        /// NeedFixes, while rows that are only AutoAssignedModels give Done.
        /// </summary>
        public override StepStatus StepStatus
        {
            get
            {
                if (!repository.IsDataInValidState())
                {
                    return StepStatus.Unknown;
                }

                if (IsActive || !IsEnabled)
                {
                    return StepStatus.Unknown;
                }

                return ElectricalCheckStepStatus == StepStatus.NeedFixes || ComponentCheckStepStatus == StepStatus.NeedFixes 
                    ? StepStatus.NeedFixes : StepStatus.Done;
            }
        }

        public ObservableCollectionEx<ElectricalCheckWarningViewModel> ElectricalCheckWarnings { get; }

        public StepStatus ElectricalCheckStepStatus => ElectricalCheckWarnings.Count > 0 ? StepStatus.NeedFixes : StepStatus.Done;

        public ICollectionView ElectricalCheckWarningsView => electricalCheckWarningsView ??= GetCollectionView(ElectricalCheckWarnings);

        public ObservableCollectionEx<ComponentCheckWarningViewModel> ComponentCheckWarnings { get; }

        /// <summary>
        /// Only AutoAssignedModels rows are left out of the count; PartlyAutoAssignedModels rows
        /// still need fixes.
        /// </summary>
        public StepStatus ComponentCheckStepStatus => ComponentCheckWarnings.Count(x => x.CheckType != ComponentCheckType.AutoAssignedModels) > 0
            ? StepStatus.NeedFixes : StepStatus.Done;

        /// <summary>
        /// Built on first read and cached like the electrical view, but this one is also given the
        /// WarningGroup property name.
        /// </summary>
        public ICollectionView ComponentCheckWarningsView => componentCheckWarningsView ??= GetCollectionView(
            ComponentCheckWarnings, nameof(ComponentCheckWarningViewModel.WarningGroup));

        public bool IsAutoAssignInProgress
        {
            get => isAutoAssignInProgress;
            set => Set(ref isAutoAssignInProgress, value);
        }

        public ICommand RunAutoAssignAsyncCommand => runAutoAssignAsyncCommand ??= new SimpleCommand(RunAutoAssignAsync);

        /// <summary>
        /// Each row moves from Waiting to InProgress, then either to Failed or is replaced by an
        /// auto-assigned warning. The progress bar uses the row count as its total and advances
        /// once per processed row. A stop takes effect between rows. Within the current row, it
        /// skips any sources not yet searched and the repository fallback.
        /// </summary>
        private async void RunAutoAssignAsync()
        {
            SendRunAutoAssignAnalytics();

            var componentsWithoutModels = GetComponentsWithoutModels();
            try
            {
                IsAutoAssignInProgress = true;
                // A new source for each run, because one cancelled by an earlier stop would end
                // this run at once.
                cancellationTokenSource = new CancellationTokenSource();
                DXP.Utils.PercentInit(string.Empty, componentsWithoutModels.Count);
                componentsWithoutModels.ForEach(x => x.AutoAssignState = AutoAssignState.Waiting);

                foreach (var component in componentsWithoutModels)
                {
                    if (cancellationTokenSource.IsCancellationRequested)
                    {
                        break;
                    }

                    component.AutoAssignState = AutoAssignState.InProgress;
                    // Item1 reports whether a model was assigned. Item2 is the message: an empty
                    // one makes the new row fully auto-assigned and a non-empty one partly. A
                    // component that already has a current SIM implementation counts as assigned
                    // with an empty message.
                    var assignResult = await AssignModel(component.Component);
                    if (assignResult.Item1)
                    {
                        var message = assignResult.Item2;
                        ComponentCheckWarnings.Remove(component);
                        AddAutoAssignedComponentWarning(component, message);
                    }
                    else
                    {
                        component.AutoAssignState = AutoAssignState.Failed;
                    }

                    DXP.Utils.PercentUpdate();
                }

                // Runs after a stop as well, so the warnings are recomputed for whatever was
                // assigned. It is skipped only when the loop throws.
                repository.StartVerification();
            }
            finally
            {
                DXP.Utils.PercentFinish();

                // Also resets rows already removed from the collection, because the snapshot list
                // still holds them. This happens whether the loop finished, broke or threw.
                componentsWithoutModels.ForEach(x => x.AutoAssignState = AutoAssignState.None);
                IsAutoAssignInProgress = false;
            }
        }

        private async Task<Tuple<bool, string>> AssignModel(RT_Workspace.IComponent component)
        {
            // A null component, or one with no schematic counterpart, leaves implementation null
            // at both checks below, so the method returns (false, empty) without changing
            // anything.
            var schComponent = component == null ? null : ComponentHelper.GetSchComponent(component);
            var implementation = schComponent?.GetState_ImplementationCurrentByModelType("SIM");
            // An existing current SIM implementation means there is nothing to do, and it is
            // reported as a success with no message.
            if (implementation != null)
            {
                return Tuple.Create(true, string.Empty);
            }

            implementation = schComponent?.AddImplementation(string.Empty, "SIM", string.Empty);
            if (implementation == null)
            {
                return Tuple.Create(false, string.Empty);
            }

            bool assigned = false;
            try
            {
                implementation.SetState_IsCurrent(true);
                // The component's comment text is the search key; it is null when the component
                // has no comment.
                string searchName = schComponent.GetState_Comment()?.GetState_Text();
                var updateResult = await UpdateModelAsync(schComponent, searchName);
                // InitModel runs whether or not a source matched, and before the repository
                // fallback.
                InitModel(implementation, schComponent);
                assigned = updateResult.Item1;
                // The repository fallback runs only when no source matched and no stop was
                // requested. Its success is tracked under the source name RLC.
                if (!assigned && !cancellationTokenSource.IsCancellationRequested)
                {
                    assigned = repository.AssignSingleModel(component);
                    if (assigned)
                    {
                        SendAutoAssignAnalyticsForRlc();
                    }
                }

                string message = updateResult.Item2;
                if (assigned)
                {
                    // Only on success, the message (which may be empty) is stored in a string
                    // parameter named AutoAssigned on the implementation.
                    implementation.AddParameter(TParameterType.eParameterType_STRING, "AutoAssigned", message);
                }

                var searchHistory = updateResult.Item3;
                // Recorded even when nothing was assigned. After an early stop, this is the empty
                // list from the skipped searches.
                AddAutoAssignHistory(component, searchHistory);

                return Tuple.Create(assigned, message);
            }
            finally
            {
                // Also runs when a search throws, so an attempt that fails or is aborted does not
                // leave an empty SIM implementation behind.
                if (!assigned)
                {
                    schComponent.RemoveImplementation(implementation);
                }
            }
        }
        
        /// <summary>
        /// Sources are tried in the order local, library, server, then the last external source.
        /// The chain stops at the first result whose Item1 is true. The last result, successful or
        /// not, is returned with its message and search history.
        /// </summary>
        private async Task<Tuple<bool, string, List<string>>> UpdateModelAsync(ISchComponent schComponent, string searchName)
        {
            var result = await UpdateModelFromSourceAsync(schComponent, searchName, AutoAssignSource.Local);
            if (!result.Item1)
            {
                result = await UpdateModelFromSourceAsync(schComponent, searchName, AutoAssignSource.Library);
            }

            if (!result.Item1)
            {
                result = await UpdateModelFromSourceAsync(schComponent, searchName, AutoAssignSource.Server);
            }

            if (!result.Item1)
            {
                result = await UpdateModelFromSourceAsync(schComponent, searchName, AutoAssignSource.Octopart);
            }

            return result;
        }

        private async Task<Tuple<bool, string, List<string>>> UpdateModelFromSourceAsync(
            ISchComponent schComponent,
            string searchName,
            AutoAssignSource source)
        {
            // Once a stop is requested, every remaining call returns (false, empty, empty list)
            // without searching.
            if (cancellationTokenSource.IsCancellationRequested)
            {
                return Tuple.Create(false, string.Empty, new List<string>());
            }

            UpdateProgressBarText(source);
            // Only the first tuple item is checked here. A success is tracked in analytics under
            // that source's name.
            var result = await ExternalDllsHelper.UpdateModelFromSourceAsync(schComponent, searchName, cancellationTokenSource.Token, source);
            if (result.Item1)
            {
                SendAutoAssignAnalyticsForSource(source);
            }

            return result;
        }

        private void UpdateProgressBarText(AutoAssignSource source)
        {
            string progressBarText = GetProgressBarText(source);
            DXP.Utils.StatusBarSetState(2, progressBarText);
        }

        /// <summary>
        /// The SIM server module is looked up by name. If it is missing or is not an IModelEditor4,
        /// no model is initialized and no error is raised.
        /// </summary>
        private void InitModel(IImplementation implementation, ISchComponent schComponent)
        {
            var modelEditor = DXP.GlobalVars.Client.GetServerModuleByName("SIM") as IModelEditor4;
            modelEditor?.InitModel(implementation as ISch_Implementation, schComponent as ISch_Component);
        }
        
        /// <summary>
        /// Builds a single-message warning for the replaced row and adds it to the model's
        /// component warnings as well as to the view collection.
        /// </summary>
        private void AddAutoAssignedComponentWarning(ComponentCheckWarningViewModel warning, string messageText)
        {
            ComponentCheckType type = string.IsNullOrEmpty(messageText)
                ? ComponentCheckType.AutoAssignedModels
                : ComponentCheckType.PartlyAutoAssignedModels;
            var message = new Messenger.Message(
                warning.Designator,
                warning.Comment,
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                Messenger.MessageType.Error);

            var warningModel = new ComponentCheckWarning(null, type, new Messenger.Messages { message }, warning.Component);
            model.ComponentWarnings.Add(warningModel);

            var autoAssignWarning = new ComponentCheckWarningViewModel(warningModel);
            // Keeps partly assigned rows ahead of fully assigned ones. For example, while
            // processing row A in [Missing A, Missing B, Auto C], A has already been removed,
            // giving [Missing B, Auto C]. A partial result is then inserted at index 1, giving
            // [Missing B, Partly A, Auto C]. Fully assigned results are appended.
            int index = ComponentCheckWarnings.FindIndex(x => x.CheckType == ComponentCheckType.AutoAssignedModels);
            if (type == ComponentCheckType.PartlyAutoAssignedModels && index != -1)
            {
                ComponentCheckWarnings.Insert(index, autoAssignWarning);
            }
            else
            {
                ComponentCheckWarnings.Add(autoAssignWarning);
            }
        }

        /// <summary>
        /// Only the most recent attempt per component is kept; any earlier list is overwritten.
        /// </summary>
        private void AddAutoAssignHistory(RT_Workspace.IComponent component, List<string> searchHistory)
        {
            string id = component.DM_UniqueId();

            if (!autoAssignSearchHistory.ContainsKey(id))
            {
                autoAssignSearchHistory.Add(id, searchHistory);
            }
            else
            {
                autoAssignSearchHistory[id] = searchHistory;
            }
        }

        public ICommand StopAutoAssignCommand => stopAutoAssignCommand ??= new SimpleCommand(StopAutoAssign);

        /// <summary>
        /// Only signals the current run's source. The loop and the searches see the stop at their
        /// next check.
        /// </summary>
        private void StopAutoAssign()
        {
            cancellationTokenSource.Cancel();
        }

        /// <summary>
        /// Raises notifications for the three status properties only; the warning collections are
        /// not rebuilt here.
        /// </summary>
        public void UpdateStatus()
        {
            OnPropertyChanged(nameof(StepStatus));
            OnPropertyChanged(nameof(ElectricalCheckStepStatus));
            OnPropertyChanged(nameof(ComponentCheckStepStatus));
        }

        /// <summary>
        /// Returns a snapshot list, so removing rows from ComponentCheckWarnings during the run
        /// does not disturb the loop over it.
        /// </summary>
        private List<ComponentCheckWarningViewModel> GetComponentsWithoutModels()
        {
            return ComponentCheckWarnings
                .Where(x => x.CheckType == ComponentCheckType.MissingModels)
                .ToList();
        }

        private void SendRunAutoAssignAnalytics()
        {
            Utils.TrackUserInterfaceFeature("AutoassignModels");
        }

        private void SendAutoAssignAnalyticsForSource(AutoAssignSource source)
        {
            SendAutoAssignAnalyticsForSource(GetSourceName(source));
        }

        private void SendAutoAssignAnalyticsForRlc()
        {
            SendAutoAssignAnalyticsForSource("RLC");
        }

        /// <summary>
        /// The name gets a fixed prefix, so the local source is tracked as Models.Autoassign.Local
        /// under the Simulation area.
        /// </summary>
        private void SendAutoAssignAnalyticsForSource(string sourceName)
        {
            DXP.GlobalVars.Client.GetClientAPI().GetAnalyticsMonitor().TrackFeature("Simulation", "Models.Autoassign." + sourceName);
        }

        private string GetSourceName(AutoAssignSource source)
        {
            switch (source)
            {
                case AutoAssignSource.Local:
                    return "Local";
                case AutoAssignSource.Library:
                    return "Library";
                case AutoAssignSource.Server:
                    return "Server";
                case AutoAssignSource.Octopart:
                    return "Octopart";
                // An unknown source maps to an empty name and is tracked as just
                // Models.Autoassign.
                default:
                    return string.Empty;
            }
        }

        private string GetProgressBarText(AutoAssignSource source)
        {
            switch (source)
            {
                case AutoAssignSource.Local:
                    return "Searching in Local Libraries";
                case AutoAssignSource.Library:
                    return "Searching in Installed Libraries";
                case AutoAssignSource.Server:
                    // Without a logged-in vault, the status text is empty rather than naming a
                    // server.
                    var vault = GetLoggedinVault();
                    if (vault == null)
                    {
                        return string.Empty;
                    }

                    return $"Searching in Server: {vault.GetHRID()}";
                case AutoAssignSource.Octopart:
                    return "Searching in Octopart";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// A vault is returned only when a server manager exists and has a non-empty session id;
        /// otherwise the result is null.
        /// </summary>
        private IEDMS_Vault GetLoggedinVault()
        {
            var manager = EDP.Utils.GetDXPServerManager();
            if (string.IsNullOrEmpty(manager?.GetSessionID()))
            {
                return null;
            }

            return manager.GetEnterpriseVault();
        }
    }
}
