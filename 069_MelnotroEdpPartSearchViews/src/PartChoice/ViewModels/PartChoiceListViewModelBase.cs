/*
 * Base for part-choice list view models: it tracks loading and error state and derives which of
 * three display modes to show, namely the wait indicator, the error or the part list. Subclasses
 * implement the cancellable load, and the parameterless overload calls it with
 * CancellationToken.None. State can be restored from a parameter string, and this base reads only
 * UtmContent. Shared helpers compute a per-part summary status through a static presentation
 * manager. When custom-offer merging is supported and enabled, they also fetch custom manufacturer
 * parts keyed by manufacturer and MPN.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.PartSearch.Engine.Interfaces;
using Melnotro.Edp.PartSearch.Views.Common;
using Utils = Melnotro.Edp.PartSearch.Views.Common.Utils;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;
using Melnotro.SupplyChain.Views.Dto.SupplierParts;
using Melnotro.SupplyChain.Views.Services;
using DXP;

namespace Melnotro.Edp.PartSearch.Views.PartChoice.ViewModels
{
    public abstract class PartChoiceListViewModelBase : NotifyPropertyChangedBase
    {
        private bool isLoading;
        private string errorText;
        private bool isDynamicDataLoading;
        private bool isSelectable;
        private bool isEditable;

        public abstract Task<bool> LoadDataAsync(CancellationToken cancellationToken, bool withDynamicLoading = false);

        /// <summary>
        /// Parses the string into a ParameterList and delegates to the virtual overload, so
        /// subclass overrides apply to both entry points.
        /// </summary>
        public void SetState(string parameters)
        {
            var pl = new ParameterList(parameters);
            SetState(pl);
        }

        /// <summary>
        /// Overrides can read further parameters. UtmContent keeps its previous value when the
        /// lookup returns false.
        /// </summary>
        protected virtual void SetState(ParameterList parameters)
        {
            var tmpUtmContent = string.Empty;
            if (parameters.GetParameterAsString("UtmContent", ref tmpUtmContent))
            {
                UtmContent = tmpUtmContent;
            }
        }

        /// <summary>
        /// Exactly one of the three is true, and loading takes precedence over an error. For
        /// example, with IsLoading true and ErrorText "x", only the wait indicator shows.
        /// </summary>
        public bool ShowWaitIndicator => IsLoading;
        public bool ShowError => !IsLoading && IsErrorOccurred;
        public bool ShowPartList => !IsLoading && !IsErrorOccurred;

        public string UtmContent { get; set; }

        /// <summary>
        /// IsLoading and ErrorText both feed the derived flags, so each setter raises all three;
        /// otherwise bound views could keep showing a stale mode.
        /// </summary>
        private void RaiseShowModeChanged()
        {
            RaisePropertyChanged(nameof(ShowWaitIndicator));
            RaisePropertyChanged(nameof(ShowError));
            RaisePropertyChanged(nameof(ShowPartList));
        }

        public bool IsLoading
        {
            get => isLoading;
            set
            {
                Set(ref isLoading, value, nameof(IsLoading));
                RaiseShowModeChanged();
            }
        }

        public string ErrorText
        {
            get => errorText;
            set
            {
                Set(ref errorText, value, nameof(ErrorText));
                RaiseShowModeChanged();
            }
        }

        /// <summary>
        /// Null and empty both count as no error, so setting ErrorText to either returns the view
        /// to the part list once loading ends.
        /// </summary>
        private bool IsErrorOccurred => !String.IsNullOrEmpty(ErrorText);

        public bool IsDynamicDataLoading
        {
            get => isDynamicDataLoading;
            set
            {
                Set(ref isDynamicDataLoading, value, nameof(IsDynamicDataLoading));
            }
        }

        public bool IsSelectable
        {
            get => isSelectable;
            set
            {
                Set(ref isSelectable, value, nameof(IsSelectable));
            }
        }

        public bool IsEditable
        {
            get => isEditable;
            set
            {
                Set(ref isEditable, value, nameof(IsEditable));
            }
        }

        public Task<bool> LoadDataAsync(bool withDynamicLoading = false)
        {
            return LoadDataAsync(CancellationToken.None, withDynamicLoading);
        }

        /// <summary>
        /// Returns null for a null part. A non-null mergedSuppliers replaces the part's own
        /// supplier parts. Only the summary status from the presentation call is kept; the
        /// presentation output itself is discarded.
        /// </summary>
        protected static PartChoiceDynamicDataItem GetPartChoiceDynamicData(ManufacturerPart part, List<SupplierPart> mergedSuppliers = null)
        {
            if (part == null)
            {
                return null;
            }

            var supplierParts = mergedSuppliers ?? Utils.GetAllSupplierParts(part);

            PresentationManager.GetPresentationAndSummary(supplierParts, PresentationOptions.Current, out var summaryStatus);

            return new PartChoiceDynamicDataItem(part, summaryStatus);
        }

        /// <summary>
        /// Returns null when the feature is unsupported or disabled, or when there is no extra-data
        /// manager, so callers must handle null. Keys are deduplicated with Equals before the
        /// single query. For example, three view models covering two distinct manufacturer/MPN
        /// pairs produce two keys. The request ignores cancellation.
        /// </summary>
        protected async Task<Dictionary<ManufacturerPartKey, List<ManufacturerPart>>> GetCustomManufacturerPartsForMergeSuppliersForPartCatalogComponents(IEnumerable<PartChoiceViewModelBase> partChoiceViewModels)
        {
            Dictionary<ManufacturerPartKey, List<ManufacturerPart>> customParts = null;

            if (Utils.IsMergeCustomOffersFeatureSupported() && Utils.IsMergeCustomOffersEnabled() && SupplyChainEntry.Instance.PartExtraDataManager != null)
            {
                var mpKeys = new List<ManufacturerPartKey>();
                foreach (var item in partChoiceViewModels)
                {
                    var key = new ManufacturerPartKey(item.ManufacturerName, item.MPN);
                    if (!mpKeys.Any(k => k.Equals(key)))
                    {
                        mpKeys.Add(key);
                    }
                }

                customParts = (await SupplyChainEntry.Instance.PartExtraDataManager.GetPartsData(mpKeys, true, CancellationToken.None))
                    .ToDictionary(pd => pd.Key, pd => pd.Value.CustomPartsWithSupplierLinks);
            }

            return customParts;
        }

        /// <summary>
        /// Both are resolved once, when the class is first used, and are shared by every instance
        /// and subclass.
        /// </summary>
        protected static readonly IPartManager PartManager = SupplyChainEntry.Instance.PartManager;
        protected static readonly ISupplierLinksPresentationManager PresentationManager = ServiceFactory.Instance.GetSupplierLinksPresentationManager();
    }
}
