/*
 * Picks one part choice to summarize in stock, price, lifecycle and extra-parameter cells, taken
 * from the part choices of a SupplyChainViewModel_IPP. Update runs once on construction and again
 * on each SupplyChainDataLoaded event. It detaches handlers from the previous list and attaches a
 * PropertyChanged handler to every current choice's DynamicData. When a choice's State goes to
 * None or Loading, the cells show loading; when it reaches Loaded, the whole list is ranked again
 * on the UI dispatcher. Choices without a price above zero are dropped, stocked ones rank first,
 * and then the lowest price converted to USD wins.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;

using Melnotro.Edp.PartSearch.Views.PartChoice.ViewModels;
using Melnotro.Edp.Search.Common.View.ViewModels;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;
using Melnotro.SupplyChain.Views;
using Melnotro.SupplyChain.Views.Helpers;
using Melnotro.SupplyChain.Views.ViewModels;

namespace Melnotro.Edp.PartSearch.Views.SupplyChain.ViewModels
{
    public class StockAndPriceViewModel_IPP : Melnotro.Controls.Wpf.NotifyPropertyChangedBase
    {
        private readonly SupplyChainViewModel_IPP supplyChainViewModel;

        private AttentionedValue stock;
        private AttentionedValue unitPrice;

        private LifecycleStatusViewModel lifecycleStatus;

        private ExtraParametersViewModel extraParameters;
        private bool hasResult;
        private bool isLoading;

        /// <summary>
        /// Snapshot of the items taken by the last Update; UnSubscribeOnDynamicDataChanged walks
        /// this same snapshot, so handlers come off the instances they were put on, even if the
        /// source list has been replaced since.
        /// </summary>
        private IReadOnlyCollection<PartChoiceViewModelBase> partChoices;
        /// <summary>
        /// Keeps two Update calls from interleaving their unsubscribe and resubscribe of the
        /// snapshot; the DynamicData handler does not take it.
        /// </summary>
        private readonly object updateLock = new object();

        /// <summary>
        /// Update runs before the event is hooked, so data already loaded is shown at once and each
        /// later load recomputes the cells.
        /// </summary>
        public StockAndPriceViewModel_IPP(
            SupplyChainViewModel_IPP supplyChainViewModel)
        {
            this.supplyChainViewModel = supplyChainViewModel;

            Update();

            supplyChainViewModel.SupplyChainDataLoaded += Update;
        }

        public AttentionedValue Stock
        {
            get => stock;
            set => Set(ref stock, value);
        }

        public AttentionedValue UnitPrice
        {
            get => unitPrice;
            set => Set(ref unitPrice, value);
        }

        public LifecycleStatusViewModel LifecycleStatus
        {
            get => lifecycleStatus;
            set => Set(ref lifecycleStatus, value);
        }

        public ExtraParametersViewModel ExtraParameters
        {
            get => extraParameters;
            set => Set(ref extraParameters, value);
        }

        public bool HasResult
        {
            get => hasResult;
            set => Set(ref hasResult, value);
        }

        public bool IsLoading
        {
            get => isLoading;
            set => Set(ref isLoading, value);
        }

        /// <summary>
        /// Handlers are removed before the new snapshot is taken, so a list that comes back with
        /// the same items never gets two handlers per item. If ComponentPartChoices or its Items is
        /// null, the method returns with partChoices null and leaves the displayed values as they
        /// were.
        /// </summary>
        public void Update()
        {
            lock (updateLock)
            {
                UnSubscribeOnDynamicDataChanged();

                partChoices = supplyChainViewModel.ComponentPartChoices?.Items;
                if (partChoices == null)
                {
                    return;
                }

                SubscribeOnDynamicDataChanged();
                UpdateMinPricedPartChoice();
            }
        }

        private void SubscribeOnDynamicDataChanged()
        {
            if (partChoices == null)
            {
                return;
            }

            foreach (var partChoice in partChoices)
            {
                partChoice.DynamicData.PropertyChanged += DynamicData_PropertyChanged;
            }
        }

        private void UnSubscribeOnDynamicDataChanged()
        {
            if (partChoices == null)
            {
                return;
            }

            foreach (var partChoice in partChoices)
            {
                partChoice.DynamicData.PropertyChanged -= DynamicData_PropertyChanged;
            }
        }

        /// <summary>
        /// Only State changes are handled. A Loaded state from any one choice ranks all choices
        /// again, not just the sender, and State values other than the three listed change nothing.
        /// </summary>
        private void DynamicData_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(PartChoiceDynamicDataViewModel.State)) return;
            if (!(sender is PartChoiceDynamicDataViewModel dynamicData)) return;

            switch (dynamicData.State)
            {
                case LoaderState.None:
                case LoaderState.Loading:
                    IsLoading = true;
                    HasResult = false;
                    break;
                case LoaderState.Loaded:
                    UpdateMinPricedPartChoice();
                    break;
            }
        }

        /// <summary>
        /// Example: A costs 2 and has no stock, B costs 5 with 10 in stock, C has price 0 with 100
        /// in stock. C fails IsPriceValid, B gets sort key 0 while A gets int.MaxValue, so B is
        /// chosen even though A is cheaper.
        /// </summary>
        private void UpdateMinPricedPartChoice()
        {
            if (partChoices == null) return;

            PartChoiceViewModelBase minPricedPartChoice = null;
            // Invoke blocks until the query has run on the UI thread; if the dispatcher is null
            // the query never runs and the else branch reports "No part choices".
            Application.Current.Dispatcher?.Invoke(() =>
            {
                minPricedPartChoice = partChoices
                                      .Where(c => IsPriceValid(c.PriceValue?.Amount ?? 0))
                                      .OrderBy(c => c.TotalStockValue >= 1 ? 0 : int.MaxValue)
                                      .ThenBy(c =>
                                      {
                                          // The Where clause already dropped choices whose
                                          // PriceValue is null (they count as 0), so a value is
                                          // present here.
                                          return GetDefaultCurrencyValue(c.PriceValue.GetValueOrDefault());
                                      })
                                      .FirstOrDefault();
            });

            if (minPricedPartChoice != null)
            {
                var priceValue = minPricedPartChoice.PriceValue.GetValueOrDefault();

                LifecycleStatus = minPricedPartChoice.LifecycleStatus;
                // Lifecycles is rebuilt from the part data on the same LifecycleStatusViewModel
                // object the chosen part choice holds, so that choice sees the new list as well.
                LifecycleStatus.Lifecycles =
                    new System.Collections.ObjectModel.ObservableCollection<ProviderPartLifecycleInfo>(
                        LifecyclesHelper.GetLifecycles(minPricedPartChoice.DynamicData.Data.Part.Lifecycles));

                var priceText = priceValue.Format() ?? "";
                var attentionLevel = IsPriceValid(priceValue.Amount) ? AttentionLevel.None : AttentionLevel.Error;
                var tooltipText = "Minimal unit price";
                UnitPrice = new AttentionedValue(priceText, attentionLevel, tooltipText);
                Stock = new AttentionedValue(minPricedPartChoice.TotalStock, AttentionLevel.None);
                ExtraParameters = minPricedPartChoice.Parameters;
            }
            else
            {
                // Reached when the list is empty or no choice has a valid price; stock and extra
                // parameters are cleared rather than left from an earlier pick.
                LifecycleStatus = new LifecycleStatusViewModel("No part choices",AttentionLevel.Error,"No part choices");
                UnitPrice = new AttentionedValue("No prices", AttentionLevel.Error, "No price info available");
                Stock = null;
                ExtraParameters = null;
            }

            IsLoading = false;
            // Follows the source's availability rather than the pick, so a loaded list with no
            // priced choice still counts as a result and shows the error cells.
            HasResult = !supplyChainViewModel.IsNotAvailable;
        }

        /// <summary>
        /// Prices are compared in USD after the currency vaults are set up; a conversion that
        /// yields null becomes 0, which puts that choice ahead of every converted price within its
        /// stock group.
        /// </summary>
        double GetDefaultCurrencyValue(MoneyValue moneyValue)
        {
            var currencyCode = "USD";

            SupplyChainEntry.EnsureVaultsInitialized();

            return (double)SupplyChainEntry.Instance.CurrencyManager.Convert((decimal)moneyValue.Amount, moneyValue.CurrencyCode, currencyCode).GetValueOrDefault();
        }

        /// <summary>
        /// Rejects NaN, both infinities, zero, negatives and anything at or below 1e-16; for
        /// example 0.0 and -3 fail, 0.01 passes.
        /// </summary>
        bool IsPriceValid(double priceValue)
        {
            return !double.IsNaN(priceValue) &&
                   !double.IsInfinity(priceValue) &&
                   priceValue > 1e-16;
        }
    }
}
