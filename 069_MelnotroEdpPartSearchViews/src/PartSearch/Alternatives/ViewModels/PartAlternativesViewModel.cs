/*
 * Holds the alternatives list for a part, merging internally loaded results with alternatives
 * pushed in by an external extra-data provider. Each internal load replaces only the non-external
 * items and skips any that an external item already covers. External additions replace matching
 * items and go to the top, and a reset removes only external items. HasResult is recomputed after
 * each change and whenever the extra-data error status changes. An alternatives error then still
 * counts as something to show.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Melnotro.Edp.Search.Common.View.ViewModels;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Alternatives;
using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.SupplyChain.Views.ViewModels.PartExtraData;
using Melnotro.Edp.SupplyChain.Contracts;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.Alternatives.ViewModels
{
    public class PartAlternativesViewModel : LoaderViewModelBase<AlternativesResult>
    {
        #region Properties

        public PartExtraDataViewModel ExtraData { get; private set; }

        private ObservableCollection<AlternativeViewModel> items;
        public ObservableCollection<AlternativeViewModel> Items
        {
            get => this.items;
            private set => this.Set(ref this.items, value);
        }

        public ICommand LoadCommand { get; }

        #endregion

        #region Constructor

        /// <summary>
        /// Subscribes to the extra-data error event here, so HasResult follows error changes from
        /// construction on. It then notifies that ExtraData was set.
        /// </summary>
        public PartAlternativesViewModel(Func<System.Threading.Tasks.Task<AlternativesResult>> resultTaskFunc, ICommand loadCommand,
                                         PartExtraDataViewModel extraDataHandler) :
            base(resultTaskFunc)
        {
            this.LoadCommand = loadCommand;

            this.Items = new ObservableCollection<AlternativeViewModel>();
            this.ExtraData = extraDataHandler;
            this.ExtraData.ErrorStatusChanged += this.OnErrorStatusChanged;
            this.RaisePropertyChanged(nameof(ExtraData));
        }

        #endregion

        #region Handle AlternativesResult

        /// <summary>
        /// A null result sets HasResult to false and leaves Items unchanged, including any external
        /// entries.
        /// </summary>
        protected override void OnLoaded(AlternativesResult result)
        {
            if (result == null)
            {
                this.HasResult = false;
                return;
            }

            //  For every new load trim all Items that are not external, then refill them with the new result
            foreach (var alternative in this.Items.Where(alternative => !alternative.IsExternal).ToList())
            {
                this.Items.Remove(alternative);
            }
            // Matching ignores case. For example, an external "ABC123"/"Acme" item causes an
            // internal "abc123"/"ACME" part to be skipped, so the provider's entry wins.
            this.Items.AddRange(result.Parts.Select(altPart => new AlternativeViewModel(altPart))
                .Where(newAlt => !this.Items.Any(alt => alt.IsExternal &&
                    string.Equals(alt.PartNumber, newAlt.PartNumber, StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(alt.Manufacturer, newAlt.Manufacturer, StringComparison.OrdinalIgnoreCase)))
                .ToList());
            // An alternatives error keeps HasResult true even with an empty list.
            this.HasResult = this.Items.Any() || this.ExtraData?.HasAnyAlternativesError == true;
        }

        #endregion

        #region External alternatives

        /// <summary>
        /// Handles a batch of external alternatives. An item with the same part number and
        /// manufacturer, compared without regard to case, is removed before the external version is
        /// inserted.
        /// </summary>
        internal void OnPartExtraAlternativesAdded(object sender, AlternativesAddedEventArgs e)
        {
            // Ascending order combined with inserting at index 0 leaves the highest rating first.
            // For example, ratings 0.2 then 0.9 end up as 0.9 above 0.2.
            foreach (var alternative in e.Alternatives.OrderBy(alt => alt.CompatibilityRating))
            {
                var alternativeVm = this.Items.FirstOrDefault(alt =>
                    string.Equals(alt.PartNumber, alternative.Mpn, StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(alt.Manufacturer, alternative.ManufacturerName, StringComparison.OrdinalIgnoreCase));

                // Only the first match is removed, whether it was internal or from an earlier
                // external batch.
                if (alternativeVm != null)
                    this.Items.Remove(alternativeVm);

                this.Items.Insert(0, new AlternativeViewModel(alternative, e.ExternalDataProviderIconUrl, e.ExternalDataProviderName));
            }

            this.HasResult = this.Items.Any() || this.ExtraData?.HasAnyAlternativesError == true;
        }

        /// <summary>
        /// Leaves internal items in place and does not recompute HasResult.
        /// </summary>
        internal void OnPartExtraAlternativesReset(object sender, EventArgs e)
        {
            foreach (var alternative in this.Items.Where(alternative => alternative.IsExternal).ToList())
            {
                this.Items.Remove(alternative);
            }
        }

        #endregion

        /// <summary>
        /// Recomputes HasResult with the same rule as the load and add paths.
        /// </summary>
        internal void OnErrorStatusChanged(object sender, EventArgs e) =>
            this.HasResult = this.Items.Any() || this.ExtraData.HasAnyAlternativesError;
    }
}
