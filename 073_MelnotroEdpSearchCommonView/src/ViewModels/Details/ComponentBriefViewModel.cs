/*
 * Holds the display data for one component summary, copied from a ComponentBriefDto in the
 * constructor. Most properties are get-only and fixed after construction. SupplySummaryLoader and
 * PreviewSourcesLoader can be replaced later and raise change notifications through Set.
 * Packaging, OpenDatasheetTooltip and ExtraData are also settable. When extra data is given, its
 * OverviewUrlChanged event makes the view re-read NavigateToPartOptions. The copy command puts the
 * part number and manufacturer on the clipboard.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using Melnotro.Controls.Wpf;
using Melnotro.Edp.Search.Common.View.PartRequest.ViewModels.States;
using Melnotro.Edp.Search.Common.View.ViewModels.Common;
using Melnotro.Edp.Search.Common.View.ViewModels.Details.Dto;
using Melnotro.SupplyChain.Views;
using Melnotro.SupplyChain.Views.ViewModels.PartExtraData;

namespace Melnotro.Edp.Search.Common.View.ViewModels.Details
{
    /// <summary>
    /// Abstract, so only derived view models are built; they can override BeginLoadExtraData and
    /// replace ExtraData through its protected setter.
    /// </summary>
    public abstract class ComponentBriefViewModel : NotifyPropertyChangedBase
    {
        private SupplySummaryViewModel supplySummaryViewModel;
        private PreviewSourcesLoaderViewModel previewSourcesLoader;

        public ComponentBriefViewModel(
            ComponentBriefDto dto, 
            bool isServerModelComponent = false,
            PartExtraDataViewModel partExtraDataViewModel = null)
        {
            PhotoLoader = dto.PhotoLoader;
            PartNumber = dto.PartNumber;
            Manufacturer = dto.Manufacturer;
            ShowManufacturer = dto.ShowManufacturer;
            Description = dto.Description;
            LifecycleStatusLoader = dto.LifecycleStatusLoader;
            // Written to the backing field, so no property-changed notification is raised during
            // construction; PreviewSourcesLoader on the next line goes through its setter instead.
            supplySummaryViewModel = dto.SupplySummaryLoader;
            PreviewSourcesLoader = dto.PreviewSourcesLoader;
            HideEmptySupplySummary = dto.HideEmptySupplySummary;
            ShowRevisionHridAndStatus = dto.ShowRevisionHridAndStatus;
            NavigateToPartCommand = dto.NavigateToPartCommand;
            OpenDatasheetCommand = dto.OpenDatasheetCommand;
            OpenDatasheetTooltip = dto.OpenDatasheetTooltip;
            ActionsContent = dto.ActionsContent;
            DatasheetsLoader = dto.DatasheetsLoader;
            ReferencesLoader = dto.ReferencesLoader;
            OpenReferenceCommand = dto.OpenReferenceCommand;
            Packaging = dto.Packaging;
            IsServerModelComponent = isServerModelComponent;
            ExtraData = partExtraDataViewModel;

            // With no extra data, no handler is attached and nothing in this class ever
            // re-announces NavigateToPartOptions.
            if (ExtraData != null)
            {
                // The handler is attached only to the instance passed in here; a later ExtraData
                // assigned by a subclass has no handler.
                ExtraData.OverviewUrlChanged +=
                    (object o, EventArgs e) => { RaisePropertyChanged(nameof(NavigateToPartOptions)); };
            }

            CopyToClipboardCommand = new SimpleCommand(CopyToClipboard);
        }


        public PhotoLoaderViewModel PhotoLoader { get; }
        public string PartNumber { get; }

        public string Manufacturer { get; }

        public bool ShowManufacturer { get; }

        public string Packaging { get; set; }

        public string Description { get; }

        /// <summary>
        /// Settable with notification so a bound view picks up a replacement summary after
        /// construction.
        /// </summary>
        public SupplySummaryViewModel SupplySummaryLoader
        {
            get => supplySummaryViewModel;
            set => Set(ref supplySummaryViewModel, value);
        }

        public bool HideEmptySupplySummary { get; }

        public LifecycleStatusLoaderViewModel LifecycleStatusLoader { get; }

        public PreviewSourcesLoaderViewModel PreviewSourcesLoader
        {
            get => previewSourcesLoader;

            set => Set(ref previewSourcesLoader, value);
        }

        public bool ShowRevisionHridAndStatus { get; }

        public ICommand NavigateToPartCommand { get; }

        public ICommand CopyToClipboardCommand { get; }

        public RelayCommand<string> OpenDatasheetCommand { get; }

        public ActionsBaseViewModel ActionsContent { get; }

        /// <summary>
        /// True for any actions content that is not a PartRequestNotCreatedStateViewModel,
        /// including null; for that state type it follows Commands.IsEnabled. Nothing in this class
        /// raises a change notification for it, so the value is read when bound.
        /// </summary>
        public bool ShowActionsContent
        {
            get
            {
                return !(ActionsContent is PartRequestNotCreatedStateViewModel partRequestState) ||
                       partRequestState.Commands.IsEnabled;
            }
        }

        public DatasheetsViewModel DatasheetsLoader { get; }

        public ReferencesViewModel ReferencesLoader { get; }

        public RelayCommand<ReferenceViewModel> OpenReferenceCommand { get; }
        public string OpenDatasheetTooltip { get; set; }

        public bool IsServerModelComponent { get; }

        public PartExtraDataViewModel ExtraData { get; protected set; }

        /// <summary>
        /// Builds a new list on every read, so each notification gives the binding a fresh
        /// instance.
        /// </summary>
        public List<NavigateOption> NavigateToPartOptions
        {
            get
            {
                return GetNavigateOptions().ToList();
            }
        }

        private IEnumerable<NavigateOption> GetNavigateOptions()
        {
            return Enumerable.Empty<NavigateOption>();
        }

        /// <summary>
        /// The text is part number, one space, manufacturer; for part number "X1" and manufacturer
        /// "M" it is "X1 M". A null manufacturer concatenates as empty, giving "X1 ".
        /// </summary>
        private void CopyToClipboard()
        {
            Clipboard.SetDataObject(this.PartNumber + " " + this.Manufacturer);
        }

        /// <summary>
        /// Empty hook for derived types to start loading extra data.
        /// </summary>
        public virtual void BeginLoadExtraData()
        {
        }
    }
}
