/*
 * Builds a placeholder supply row for a supplier whose part choices failed to get custom prices.
 * Stock, prices, quantities, part numbers and URLs come back as zero or empty, the row is always
 * Risky and inactive, and it cannot be pinned or reprioritized. Price breaks, data source,
 * last-update age and edit/delete still work from the real part choice data, with edits routed
 * through the BOM item's catalog.
 */
using Melnotro.ActiveBOM.Catalog;
using Melnotro.ActiveBOM.Server.Common;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Catalog.Suppliers;
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.SupplyChain.Views;
using Melnotro.GarneZa.Server.ViewModels;
using RiskLevel = Melnotro.SupplyChain.Views.SupplySolutionsView.RiskLevel;
using LifecycleRiskLevel = Melnotro.BOM.Catalog.LifecycleRiskLevel;

namespace Melnotro.ActiveBOM.Server.ViewModels
{
    public class BomSupplySolutionItemStubViewModel : SupplySolutionItemViewModelBase<IActiveBomPartChoice>
    {
        private readonly BomItem bomItem;
        private readonly IPartChoiceAcceptor choiceTarget;

        public BomSupplySolutionItemStubViewModel(BomItem bomItem, IEnumerable<IActiveBomPartChoice> partChoicesFromSingleSupplier,
                                                  IPartChoiceAcceptor choiceTarget)
            : base(partChoicesFromSingleSupplier, choiceTarget)
        {
            this.bomItem = bomItem;
            this.choiceTarget = choiceTarget;

            // Set when any of the supplier's choices is flagged as having failed to get custom
            // prices.
            IsFailedGetCustomPrices = partChoicesFromSingleSupplier.Any(partChoice => partChoice.IsFailedGetCustomPrices);
        }

        /// <summary>
        /// Always true, marking every instance of this type as a failed-prices stub.
        /// </summary>
        public bool IsStubForFailedGetCustomPrices => true;
        protected override string GetSupplierName(IActiveBomPartChoice partChoice) => partChoice.Supplier;
        protected override SpnChoiceViewModel GetSpnChoiceViewModel(IActiveBomPartChoice partChoice) =>
            new SpnChoiceViewModel<IActiveBomPartChoice>(partChoice, this);

        /// <summary>
        /// Every choice is reported as Risky, whatever its data.
        /// </summary>
        protected override RiskLevel GetRiskLevel(IActiveBomPartChoice partChoice) => RiskLevel.Risky;

        /// <summary>
        /// The numeric and text getters that follow return fixed zero or empty values instead of
        /// reading the part choice.
        /// </summary>
        protected internal override double GetUnitPrice(IActiveBomPartChoice partChoice) => 0;

        protected override double GetOrderPrice(IActiveBomPartChoice partChoice) => 0;

        protected internal override string GetPricesCurrency(IActiveBomPartChoice partChoice) => string.Empty;

        protected internal override int GetAvailableQuantity(IActiveBomPartChoice partChoice) => 0;

        protected override int GetOrderQuantity(IActiveBomPartChoice partChoice) => 0;

        protected internal override string GetSupplierPartNo(IActiveBomPartChoice partChoice) => string.Empty;

        protected internal override string GetSupplierPartUrl(IActiveBomPartChoice partChoice) => string.Empty;

        public override bool IsPinned
        {
            // The setter discards values, so the row can never become pinned.
            get => false;
            set { }
        }
        public override uint Priority
        {
            // Reports the largest uint as its priority, and the setter ignores assignments.
            get => uint.MaxValue;
            set { }
        }

        /// <summary>
        /// Labels read as "&lt;quantity&gt; @ &lt;price with currency sign&gt;", using the choice's
        /// own currency.
        /// </summary>
        protected override IEnumerable<PriceBreakViewModel> GetPriceBreaks(IActiveBomPartChoice partChoice) =>
            partChoice.PriceBreak.Select(pb => new PriceBreakViewModel($"{pb.Quantity} @ {pb.UnitPrice.FormatWithCurrencySign(partChoice.Currency)}",
                                                                       pb.UnitPrice));

        public override bool IsInactive => true;

        /// <summary>
        /// The provider name is checked before the choice type, so an ODBC or Alnevio source wins
        /// over the type.
        /// </summary>
        protected override SpnDataSource? GetDataSourceType(IActiveBomPartChoice partChoice)
        {
            var source = partChoice.ProviderName;
            switch (source)
            {
                case "ODBC":
                    return SpnDataSource.Database;
                case "Alnevio":
                    return SpnDataSource.Vault;
                default:
                    var choiceType = partChoice.PartChoiceType;
                    switch (choiceType)
                    {
                        case BomPartChoiceType.StandardPartChoice:
                        case BomPartChoiceType.VaultPartChoice:
                            return SpnDataSource.Vault;
                        case BomPartChoiceType.ManuallyEnteredPartChoice:
                        case BomPartChoiceType.ArchivedPartChoice:
                            return SpnDataSource.Manual;
                        default:
                            return null;
                    }
            }
        }

        protected override string GetDataSourceDisplayName(IActiveBomPartChoice partChoice)
        {
            // Switches on the base DataSource value rather than on the passed choice. A null
            // source or an unlisted value falls through to the unknown-source name.
            var spnSource = DataSource;
            if (spnSource != null)
            {
                switch (spnSource.Value)
                {
                    case SpnDataSource.Vault:
                        return Properties.Resources.PartsProviderDisplayName;
                    case SpnDataSource.Database:
                        var providerName = partChoice.SupplierSource;
                        // For database sources, the choice's supplier source is shown, or the
                        // generic catalog name when that is empty.
                        return string.IsNullOrEmpty(providerName) ? Properties.Resources.PartCatalogPartsProviderDisplayName : providerName;
                    case SpnDataSource.Manual:
                        return Properties.Resources.ManualSolutionPartsSourceDisplayName;
                    default:
                        break;
                }
            }
            return Properties.Resources.UnknownPartSourceDisplayName;
        }

        protected override int GetUnusedQuantity() => 0;

        protected override string GetSupplierPackaging(IActiveBomPartChoice partChoice) => string.Empty;

        protected override string GetLocation(IActiveBomPartChoice partChoice) => string.Empty;

        protected override AttentionedValue GetLastUpdatedDateTime(IActiveBomPartChoice partChoice)
        {
            var attentionLevel = AttentionLevel.Informative;
            var date = partChoice.LastUpdatedAt;
            // With no update date, the row shows "no data" at Informative level without computing
            // an age.
            if (date == null)
            {
                return new AttentionedValue(FormatLastUpdate("no data"), AttentionLevel.Informative);
            }
            // Counts calendar days between the update date and today, so any time of the current day
            // is 0. Example: an update nine days ago is a warning, thirty-one days ago an alarm.
            var differenceInDays = (DateTime.Today - date.Value.Date).Days;
            // Up to seven days is Normal, eight to thirty Warning, over thirty Alarm. A future
            // date gives a negative count, which is Normal.
            if (differenceInDays > 30)
            {
                attentionLevel = AttentionLevel.Alarm;
            }
            else if (differenceInDays > 7)
            {
                attentionLevel = AttentionLevel.Warning;
            }
            else
            {
                attentionLevel = AttentionLevel.Normal;
            }
            
            string formatted;
            // Example: 0 gives "Last update: today", 1 gives "yesterday", 5 gives "5 days ago".
            if (differenceInDays == 0)
            {
                formatted = "today";
            } else if (differenceInDays == 1)
            {
                formatted = "yesterday";
            }
            else
            {
                formatted = $"{differenceInDays} days ago";
            }
            return new AttentionedValue(FormatLastUpdate(formatted), attentionLevel);
        }

        private string FormatLastUpdate(string text) => "Last update: "+ text;

        /// <summary>
        /// Only manual part choices can be edited.
        /// </summary>
        protected override bool GetIsEditingAvailable(IActiveBomPartChoice partChoice) => partChoice.PartChoiceType.IsManual();

        protected override void DeleteSolution()
        {
            // Nothing happens when no choice is selected.
            var partChoice = Choosen;
            if (partChoice is null)
                return;
            var catalogItem = bomItem.CatalogItem;
            if (catalogItem.RemovePartChoice(partChoice))
            {
                // The catalog-changed notification fires only when the part choice was actually
                // removed.
                bomItem.Bom.OnCatalogChanged();
            }
        }

        protected override void EditSolution()
        {
            var partChoice = Choosen;
            if (partChoice == null)
                return;
            // Finds the solution that owns the selected choice; it is null when no solution
            // contains it, and that null is passed on as is.
            var solution = bomItem.CatalogItem.Solutions.FirstOrDefault(s => s.PartChoices.Contains(partChoice));
            ManualSolutionHelper.TryEditPartChoice(bomItem, partChoice, solution);
        }
    }
}
