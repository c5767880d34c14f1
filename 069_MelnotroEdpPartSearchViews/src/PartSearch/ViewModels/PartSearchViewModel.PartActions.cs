/*
 * Handles the actions a user can run on found parts: acquire, place, open a datasheet, download
 * from the content vault, and export supplier links, parameters, datasheets or whole items. Most
 * actions work on ActivePart, while download works on SelectedParts and the exports work on supply
 * items selected across FoundParts. Each action pairs a can-execute or can-export check with an
 * execute method. The checks mostly ask DxpHelper about portal login and vault connection. The
 * execute methods hand the work to DxpHelper, the active part's own commands or
 * SupplyDataInserter. Export requests are rebuilt from the current selection on every call, so the
 * check and the later export each read the selection separately.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.PartSearch.Engine.Interfaces;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction.ComponentPlacement;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction.SupplyDataInsertion;
using Melnotro.Edp.PartSearch.Engine.Interfaces.Exceptions;
using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.Edp.PartSearch.Views.Common.A365Exposure;
using Melnotro.Edp.PartSearch.Views.Common.DragDrop;
using Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.FoundPartsGrid;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.PartRequest;
using Melnotro.Edp.Search.Common.View;
using Melnotro.Edp.Search.Common.View.PartRequest.ViewModels.CommonTemplates;
using Melnotro.Edp.Search.Common.View.ViewModels;
using Melnotro.Edp.Search.Common.View.ViewModels.Details;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using DevExpress.Mvvm;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels
{
    public partial class PartSearchViewModel : NotifyPropertyChangedBase, IBusyIndicator, ISupportServices, ISearchPanelViewModel
    {

        /// <summary>
        /// Refreshes the restricted commands, the vault state of each found part and the action
        /// lists after the portal login changes. The exposure panel gets a new view model only
        /// while the portal is logged out and is set to null otherwise.
        /// </summary>
        public void OnPortalStatusChanged()
        {
            UpdateA365RestrictedCommands();
            A365ExposurePanel = DxpHelper.IsPortalLoggedIn() ? null : new A365ExposureViewModel();
            FoundParts.ForEach(part => part.OnVaultsUpdated());
            RefreshPartRequestActions();
            OnPropertyChanged(nameof(ActionCommands));
            SelectedParts.FirstOrDefault()?.UpdateActionsAndCommands();
            // Runs on the thread pool and is not awaited, so this method returns before the extra
            // data has loaded.
            Task.Run(async () => await InitPartExtraDataManagerAndExtraDataAsync().ConfigureAwait(false));
        }

        private void UpdateCommands()
        {
            // The cache is cleared before the datasheet command is registered again, and the
            // restricted commands are updated last.
            commandFactory.ResetCache();

            commandFactory.AssignCommand(nameof(OpenDatasheetCommand), OpenDatasheetCommand, true);

            UpdateA365RestrictedCommands();
        }



        /// <summary>
        /// Returns false when ActivePart, its preview source or the guid is null or empty; in that
        /// case the out value may be null.
        /// </summary>
        private bool TryGetVaultGuid(out string vaultGuid)
        {
            vaultGuid = ActivePart?.SelectedPreviewSource?.SourceGuid;
            if (string.IsNullOrEmpty(vaultGuid))
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// The argument is ignored. Both vaults must be connected and a part must be active.
        /// </summary>
        private bool CanAcquire(object args)
        {
            return DxpHelper.IsEnterpriseVaultConnected() && DxpHelper.IsContentVaultConnected() && ActivePart != null;
        }
        /// <summary>
        /// Same vault check as CanAcquire, without requiring an active part.
        /// </summary>
        private bool CanAcquireByInitCommands()
        {
            return DxpHelper.IsEnterpriseVaultConnected() && DxpHelper.IsContentVaultConnected();
        }



        private void Acquire(object param)
        {
            TrackAction(PartSearchAnalytics.PartAction.Acquire, param);
            // The result of the lookup is ignored, so vaultGuid, componentGuid and partData can
            // each reach DxpHelper.Acquire as null.
            TryGetVaultGuid(out var vaultGuid);
            var partData = ActivePart?.Data;
            var componentGuid = ActivePart?.GetSelectedComponent()?.Guid;
            DxpHelper.Acquire(vaultGuid, componentGuid, partData);
        }

        private void TrackAction(PartSearchAnalytics.PartAction partAction, object param)
        {
            // Only a boxed ActionSource is used; any other argument, including null, is recorded
            // as Undefined.
            var actionSource = param is PartSearchAnalytics.ActionSource source
                ? source
                : PartSearchAnalytics.ActionSource.Undefined;
            PartSearchAnalytics.TrackPartActions(partAction, actionSource);
        }

        public async Task AcquirePartById(string partId, string partProviderId)
        {
            await AcquireSelectedPart(partId, partProviderId);
        }


        /// <summary>
        /// With no active part the comparison is null == true, which is false, so the command is
        /// disabled.
        /// </summary>
        private bool PlaceCanExecute(object arg) => DxpHelper.IsPortalLoggedIn() && ActivePart?.PlaceCommand.CanExecute(null) == true;

        private Task PlaceExecuteAsync(object param)
        {
            // Recorded under the Acquire action kind, the same kind Acquire itself uses.
            TrackAction(PartSearchAnalytics.PartAction.Acquire, param);
            // With no active part this returns an already completed task holding true.
            return ActivePart?.PlaceCommand.ExecuteAsync(null) ?? Task.FromResult(true);
        }

        /// <summary>
        /// The ?? false turns a missing active part into "cannot execute".
        /// </summary>
        private bool OpenDatasheetCanExecute() => ActivePart?.OpenDatasheetCommand.CanExecute(null) ?? false;

        private void OpenDatasheetExecute()
        {
            ActivePart?.OpenDatasheetCommand.Execute(null);
        }


        /// <summary>
        /// Collects the supply items selected in every found part, not only in the selected parts;
        /// parts without SupplyInfo are skipped.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Melnotro.Edp.PartSearch.Views.SupplierLinks.ViewModels.SupplyItemViewModel> GetSelectedSupplierLinks() =>
            FoundParts
                .Where(part => part.SupplyInfo != null)
                .SelectMany(item => item.SupplyInfo.SelectedItems);
        
        private void ActivatePart(FoundPartViewModel part)
        {
            // Iterates a copy of FoundParts. Every item's selection is reset, and IsActive is
            // written only when it must change. Passing null deactivates every part.
            foreach (var item in FoundParts.ToList())
            {
                item.ResetSelection();
                if (item != part && item.IsActive)
                {
                    item.IsActive = false;
                }
                else if (item == part && !item.IsActive)
                {
                    item.IsActive = true;
                }
            }

            // These commands and the action list depend on the active part, so the UI is told to
            // re-query them after the change.
            PlaceCommand.RaiseCanExecuteChanged();
            OpenDatasheetCommand.RaiseCanExecuteChanged();
            AcquireCommand.RaiseCanExecuteChanged();
            OnPropertyChanged(nameof(ActionCommands));
            IsDetailsAvailable = part != null;
            OnPropertyChanged(nameof(ShowActionsButton));
        }
        private void StartDragDrop(IDragDropInfo parameter)
        {
            if (parameter != null)
            {
                DragDropManager.LeftMouseButtonDown(parameter);
            }
        }


        private bool CanDownloadFromContentVault(object arg)
        {
            // Downloading requires both a content vault connection and a logged-in portal.
            if (!DxpHelper.IsContentVaultConnected() || !(DXP.GlobalVars.Portal?.LoggedIn() == true)) 
            {
                return false;
            }

            // All returns true for an empty selection, so the Count check below is what disables
            // the command when nothing is selected.
            var canContentExport = SelectedParts.All(part => part.ExistsInContentVault);             
            return SelectedParts.Count > 0 && canContentExport;
        }

        private async Task DownloadFromContentVaultAsync(object args)
        {
            TrackAction(PartSearchAnalytics.PartAction.Download, args);
            System.Collections.Generic.IEnumerable<PlacementDescriptor> components;
            try
            {
                using (new WaitCursor())
                {
                    // Each selected part loads its component concurrently. ConfigureAwait(true)
                    // resumes on the captured context, where the wait cursor is disposed and the
                    // message box may be shown.
                    var componentTasks = SelectedParts.Select(part => part.LoadAndGetSelectedComponent());
                    components = (await Task.WhenAll(componentTasks).ConfigureAwait(true))
                        .Where(item => item != null);
                }
            }
            catch (PartSearchComponentDetailsException ex)
            {
                // A failure in any part's load aborts the whole download, so nothing is exported.
                MessageBox.ShowError($"Component data is not available. Please refresh search results.\nDetails: {ex.Message}", "Error");
                return;
            }

            // One zip export runs per vault: three components, two in vault A and one in vault B,
            // lead to two ExportToZipFileCommand calls.
            var vaultExportGroups = components.GroupBy(component => component.VaultGuid);

            foreach (var vaultExportGroup in vaultExportGroups)
            {
                var vaultGuid = vaultExportGroup.Key;
                var componentGuids = vaultExportGroup.Select(component => component.Guid);
                DxpHelper.ExportToZipFileCommand(vaultGuid, componentGuids, true);
            }
        }


        public void NotifyPanelGotFocus()
        {
            SearchBox.Focus();
        }



        public async Task SaveComponentFromContentVault(string vaultGuid, string itemGuid, string revisionGuid)
        {
            await AcquirePartFormDxp(vaultGuid, itemGuid, revisionGuid);
        }





        /// <summary>
        /// Each export kind pairs its action with its state check. Both supplier-link kinds share
        /// the same two methods and differ only in the withParameters flag.
        /// </summary>
        private System.Collections.Generic.IDictionary<OperationKind, ExportOperationViewModel> InitializeExportOperations() =>
            new System.Collections.Generic.Dictionary<OperationKind, ExportOperationViewModel>
            {
                {
                    OperationKind.ExportSupplierLinks,
                    new ExportOperationViewModel(() => ExportSupplierLinks(false),
                        () => CanExportSupplierLinks(false))
                },
                {
                    OperationKind.ExportSupplierLinksWithParameters,
                    new ExportOperationViewModel(() => ExportSupplierLinks(true), () => CanExportSupplierLinks(true))
                },
                {OperationKind.ExportParameters, new ExportOperationViewModel(ExportParameters, CanExportParameters)},
                {OperationKind.ExportDatasheets, new ExportOperationViewModel(ExportDatasheets, CanExportDatasheets)},
                {
                    OperationKind.ExportItemToLib,
                    new ExportOperationViewModel(ExportItemToLib, CanExportItemToLib)
                }
            };

        private void ExportSupplierLinks(bool withParameters)
        {
            // When the service is unavailable the method returns before the analytics call, so
            // nothing is recorded.
            if (!SupplyDataInserter.IsServiceAvailable())
            {
                return;
            }
            PartSearchAnalytics.TrackAddSupplierLink(withParameters);
            SupplyDataInserter.Export(GetSupplierLinksExportRequest(withParameters));
        }

        private void ExportParameters()
        {
            // ActivePart must be non-null because GetSelectedParametersDto reads its parameters
            // directly.
            if (ActivePart == null || !SupplyDataInserter.IsServiceAvailable())
            {
                return;
            }

            SupplyDataInserter.Export(GetParametersExportRequest());
        }

        private void ExportDatasheets()
        {
            if (ActivePart == null || !SupplyDataInserter.IsServiceAvailable())
            {
                return;
            }

            SupplyDataInserter.Export(GetDatasheetsExportRequest());
        }

        private void ExportItemToLib()
        {
            if (!SupplyDataInserter.IsServiceAvailable())
            {
                return;
            }

            SupplyDataInserter.Export(GetExportItemToLibRequest());
        }

        private ExportOperationState CanExportSupplierLinks(bool withParameters)
        {
            if (DialogMode)
            {
                return ExportOperationState.NotPossible;
            }

            // The computed links are passed into the request builder so the selection is not
            // gathered a second time.
            var supplierLinks = GetSelectedSupplierLinksDto();
            if (supplierLinks.Count == 0 || !SupplyDataInserter.IsServiceAvailable())
            {
                return ExportOperationState.NotPossible;
            }

            return SupplyDataInserter.IsExportPossible(GetSupplierLinksExportRequest(withParameters, supplierLinks));
        }

        private ExportOperationState CanExportParameters()
        {
            // Any one of these conditions rules the export out; otherwise the inserter decides
            // between the remaining states.
            if (DialogMode || ActivePart == null || ActivePart.Parameters.SelectedItems.Count == 0 ||
                !SupplyDataInserter.IsServiceAvailable())
            {
                return ExportOperationState.NotPossible;
            }

            return SupplyDataInserter.IsExportPossible(GetParametersExportRequest());
        }

        private ExportOperationState CanExportDatasheets()
        {
            if (DialogMode || ActivePart == null || ActivePart.Datasheets.SelectedItems.Count == 0 ||
                !SupplyDataInserter.IsServiceAvailable())
            {
                return ExportOperationState.NotPossible;
            }

            return SupplyDataInserter.IsExportPossible(GetDatasheetsExportRequest());
        }

        private ExportOperationState CanExportItemToLib()
        {
            if (DialogMode)
            {
                return ExportOperationState.NotPossible;
            }

            var supplierLinks = GetSelectedSupplierLinksDto();
            if (supplierLinks.Count == 0 || !SupplyDataInserter.IsServiceAvailable())
            {
                return ExportOperationState.NotPossible;
            }

            return SupplyDataInserter.IsExportPossible(GetExportItemToLibRequest(supplierLinks));
        }

        /// <summary>
        /// A null supplierLinks argument is filled from the current selection, which lets the
        /// export path and the check share this builder.
        /// </summary>
        private SupplierLinksExportRequest GetSupplierLinksExportRequest(bool withParameters, System.Collections.Generic.IDictionary<ManufacturerPart, System.Collections.Generic.IEnumerable<SupplierPart>> supplierLinks = null) =>
            new SupplierLinksExportRequest
            {
                IncludeParameters = withParameters,
                SupplierLinks = supplierLinks ?? GetSelectedSupplierLinksDto()
            };

        private ParametersExportRequest GetParametersExportRequest() =>
            new ParametersExportRequest
            {
                Parameters = GetSelectedParametersDto()
            };

        private DatasheetsExportRequest GetDatasheetsExportRequest() =>
            new DatasheetsExportRequest
            {
                DatasheetUrls = GetSelectedDatasheetsDto()
            };

        /// <summary>
        /// Same shape as the supplier-links request, but ExportWholeItemToLib is set and
        /// IncludeParameters keeps its default.
        /// </summary>
        private SupplierLinksExportRequest GetExportItemToLibRequest(System.Collections.Generic.IDictionary<ManufacturerPart, System.Collections.Generic.IEnumerable<SupplierPart>> supplierLinks = null) =>
            new SupplierLinksExportRequest
            {
                ExportWholeItemToLib = true,
                SupplierLinks = supplierLinks ?? GetSelectedSupplierLinksDto()
            };

        private System.Collections.Generic.IDictionary<ManufacturerPart, System.Collections.Generic.IEnumerable<SupplierPart>> GetSelectedSupplierLinksDto()
        {
            // Explicitly selected supply items take precedence over the fallback below.
            var partsData = GetSelectedSupplierLinks()
                .ToArray();

            if (partsData.Length == 0)
            {
                //if supplier links not selected explicitly use first links of all selected parts
                partsData = GetFirstSupplierLinksOfSelectedParts();
            }
            // Groups the links by owning part: items s1 and s2 of part P plus s3 of part Q give
            // {P: [s1, s2], Q: [s3]}. If nothing is found, the result is an empty dictionary.
            return partsData.GroupBy(item => item.Part)
                .ToDictionary(g => g.Key, g => g.Select(item => item.Presentation.SupplierPart));
        }
        public Melnotro.Edp.PartSearch.Views.SupplierLinks.ViewModels.SupplyItemViewModel[] GetFirstSupplierLinksOfSelectedParts()
        {
            // Takes the first supply item of each selected part and skips parts that have no
            // SupplyInfo or no items.
            return SelectedParts
                .Select(item => item.SupplyInfo?.SupplyItems?.FirstOrDefault())
                .Where(item => item != null)
                .ToArray();
        }

        /// <summary>
        /// Keys are parameter names, so two selected parameters with the same Name make
        /// ToDictionary throw. Callers check ActivePart first.
        /// </summary>
        private System.Collections.Generic.IDictionary<string, string> GetSelectedParametersDto() =>
            ActivePart.Parameters.SelectedItems.ToDictionary(item => item.Name, item => item.Value);

        /// <summary>
        /// The projection is lazy, so the URIs are read when the inserter enumerates the request,
        /// not when it is built.
        /// </summary>
        private System.Collections.Generic.IEnumerable<string> GetSelectedDatasheetsDto() =>
            ActivePart.Datasheets.SelectedItems.Select(x => x.Uri.AbsoluteUri);
    }


}
