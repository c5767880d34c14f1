/*
 * Builds the view model for one prioritized supply solution of a BOM item, shown as a manufacturer
 * part row. The constructor copies manufacturer data from the inner solution, picks the cheapest
 * valid unit price and rates supply-chain risk with EstimateRisk. It then wires handlers to the
 * extra-data events and starts loading parameters in the background. It also resolves the
 * solution's lifecycle ids through the catalog's lifecycle providers and passes them to the extra
 * data. Later edits go back into the catalog: rank changes through UserRank, removal through
 * RemoveSolution and editing through EditSolution, each followed by notifications on the BOM item.
 */
using Melnotro.ActiveBOM.Catalog;
using Melnotro.ActiveBOM.Server.Common;
using Melnotro.ActiveBOM.Server.Views.GridSupplies;
using static Melnotro.ActiveBOM.Server.Common.Extensions;
using Melnotro.ActiveBOM.Solutions;
using Melnotro.ActiveBOM.Validation;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Catalog.Suppliers;
using static Melnotro.BOM.Extensions;
using Melnotro.BOM.Validation;
using Melnotro.Client.Common;
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Server.Common.Wrappers;
using Melnotro.Edp.PartSearch.Interfaces.Contracts.ContextBased;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;
using Melnotro.SupplyChain.Views;
using Melnotro.SupplyChain.Views.Helpers;
using Melnotro.SupplyChain.Views.Properties;
using Melnotro.SupplyChain.Views.ViewModels;
using Melnotro.SupplyChain.Views.ViewServices;
using Melnotro.SupplyChain.Views.Views;
using RT_ServerDocumentModelInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

using LifecycleRiskLevel = Melnotro.BOM.Catalog.LifecycleRiskLevel;
using SupplyChainStrings = Melnotro.SupplyChain.Views.Properties.Strings;

namespace Melnotro.ActiveBOM.Server.ViewModels
{
    public sealed class BomSupplySolutionAsManufacturePartViewModel : ManufacturerPartBaseViewModel
    {
        /// <summary>
        /// Holds the inner solution (solution.Solution), not the priority wrapper; the wrapper's
        /// part choices and stock are only read inside the constructor and EstimateRisk.
        /// </summary>
        private readonly IActiveBomSolution solution;
        private readonly BomItem bomItem;

        public BomSupplySolutionAsManufacturePartViewModel(IPrioritySolution solution, BomItem bomItem)
        {
            this.solution = solution.Solution;
            this.bomItem = bomItem;
            ManufacturerName = solution.Solution.Manufacturer;
            MPN = solution.Solution.ManufacturerPartNo;
            Description = solution.Solution.Description;
            ProviderGuid = solution.Solution.ProviderGuid;
            ProductPictureUrl = solution.Solution.ProductPhotoUrl;
            var lifecycle = ManufactureLifecycleViewModel.GetStatusAttention(solution.Solution, out var status,
                                                                             out var comment);
            LifecycleStatus = new LifecycleStatusViewModel(status, lifecycle, comment);

            TotalStockValue = solution.GetNonRiskyStock();
            // A missing vault rank shows as 0.
            SystemRank = solution.Solution.VaultRank != null ? (uint)solution.Solution.VaultRank : 0;
            // Takes the cheapest choice with a valid price, ignoring User risk-level choices. Only
            // when none of those has a valid price does it fall back to all choices. Example: a
            // User choice at 1.00 and a supplier choice at 1.20 gives 1.20, but if only the User
            // choice is priced it gives 1.00.
            var minChoice = solution.PartChoices.Non(BomPartChoiceRiskLevel.User).Where(c => c.UnitPrice.IsPriceValid()).OrderBy(c => c.UnitPrice).FirstOrDefault()
                ?? solution.PartChoices.Where(c => c.UnitPrice.IsPriceValid()).OrderBy(c => c.UnitPrice).FirstOrDefault();
            if (minChoice != null)
            {
                var moneyValue = new MoneyValue(minChoice.UnitPrice, minChoice.Currency);
                // The label gets a " min" suffix. The attention level turns to Alarm when the
                // formatted money amount does not pass the price validity check.
                DisplayPrice = new AttentionedValue(moneyValue.Format() + " min",
                                                    moneyValue.Amount.IsPriceValid() ? AttentionLevel.Informative : AttentionLevel.Alarm,
                                                    "Minimal unit price");
            }
            else
            {
                DisplayPrice = new AttentionedValue("No prices", AttentionLevel.Alarm, "No price info available");
            }

            // The reason text from EstimateRisk is discarded; only the level is kept.
            SupplyChainRisk = EstimateRisk(solution, bomItem, out _);
            DatasheetUrl = solution.Solution.Datasheets.FirstOrDefault();
            DatasheetToolTip = DatasheetTooltipHelper.GetTooltip(DatasheetUrl);
            OpenInMPSCommand = new SimpleCommand(OpenInMPS);
            Parameters = new ExtraParametersViewModel(ManufacturerName, MPN, false);
            // NavigateToPartOptions builds a new list on every get, so raising the change makes
            // bindings fetch fresh options.
            Parameters.ExtraData.OverviewUrlChanged += (o, e) => RaisePropertyChanged(nameof(NavigateToPartOptions));
            Parameters.ExtraData.LifecyclesChanged += (o, e) =>
            {
                // Replaces the lifecycle collection with a new one built from the extra data.
                // Custom names are applied only when at least one lifecycle exists and
                // GetStatusComment returns true.
                LifecycleStatus.Lifecycles = new(Parameters.ExtraData.Lifecycles);
                if (Parameters.ExtraData.Lifecycles.Count > 0 &&
                    ManufactureLifecycleViewModel.GetStatusComment(solution.Solution, out var name, out var description))
                {
                    LifecycleStatus.SetCustomNames(name, description);
                }
            };
            Parameters.ExtraData.PartExtraDocumentReferencesAdded += (o, e) =>
            {
                // The first received document reference replaces the datasheet, or sets it to null
                // when the list is empty. The tooltip comes from the provider name, and both
                // change notifications are raised here.
                DatasheetUrl = e.DocumentReferences.FirstOrDefault()?.Url;
                DatasheetToolTip = DatasheetTooltipHelper.GetTooltipBySource(e.ExternalDataProviderName);
                RaisePropertyChanged(nameof(DatasheetUrl));
                RaisePropertyChanged(nameof(DatasheetToolTip));
            };

            // Runs on the thread pool without being awaited, so the constructor returns before
            // parameters are loaded. The handlers above are attached first so that they see the
            // changes this load produces.
            System.Threading.Tasks.Task.Run(async () => await Parameters.InitParametersValuesWithPrefetchExtraAsync(
                                                 this.solution.FirstPartChoiceWithManufacturerDataAndParameters?.Parameters)
                                                .ConfigureAwait(false));
            // Ids whose provider or lifecycle cannot be resolved are skipped. SetLifecycles still
            // runs with an empty list when none resolve, as long as the id list itself was
            // non-empty.
            var lifecycleIds = solution.Solution.Lifecycles;
            if (!lifecycleIds.NullOrNothing())
            {
                var infos = new List<ProviderPartLifecycleInfo>();
                foreach (var lifecycleId in lifecycleIds)
                {
                    var lifecycleProvider = bomItem.CatalogItem.Catalog.PartLifecycleProviders?.GetProvider(lifecycleId.ProviderId);
                    var iLifecycle = lifecycleProvider?.Lifecycles.GetLifecycle(lifecycleId.Id);
                    if (iLifecycle != null)
                    {
                        infos.Add(GetLifecycleInfo(iLifecycle));
                    }
                }
                Parameters.ExtraData.SetLifecycles(infos);
            }
        }

        public override AttentionedValue DisplayPrice { get; }

        protected override int UserRank
        {
            // Rank is stored as uint on the solution and exposed as int.
            get => (int)solution.Rank;
            set
            {
                // After writing the rank, the BOM item is notified so that its supply solution
                // lists reflect the new order.
                solution.Rank = (uint)value;
                bomItem.NotifySupplySolutionsChanged();
            }
        }

        public ExtraParametersViewModel Parameters
        {
            get;
            set;
        }

        public ICommand OpenInMPSCommand { get; }

        /// <summary>
        /// The required count is the BOM component's quantity.
        /// </summary>
        public override int? Required => bomItem.Component.Quantity;

        public Func<bool> GetIsManualSolutionsEditable { get; set; }

        /// <summary>
        /// Editing needs both a manual first part choice with manufacturer data and a callback
        /// returning true; a null callback disables editing.
        /// </summary>
        public override bool IsEditingAvailable => (solution.FirstPartChoiceWithManufacturerData?.PartChoiceType.IsManual() ?? false) &&
                                                   (GetIsManualSolutionsEditable?.Invoke() ?? false);

        protected override void RemoveSolution()
        {
            // Without a part choice that has manufacturer data, nothing is removed or notified.
            if (solution.FirstPartChoiceWithManufacturerData is null)
                return;
            var catalogItem = bomItem.CatalogItem;
            if (catalogItem.RemoveSolution(solution))
            {
                // The catalog-changed notification fires only when removal succeeded, but the
                // supply-solutions notification below fires either way.
                bomItem.Bom.OnCatalogChanged();
            }
            bomItem.NotifySupplySolutionsChanged();
        }

        protected override void EditSolution()
        {
            var partChoice = solution.FirstPartChoiceWithManufacturerData;
            if (partChoice == null)
                return;
            ManualSolutionHelper.TryEditPartChoice(bomItem, partChoice, solution);
        }

        /// <summary>
        /// Checks run in order and the first match decides the result; only the lifecycle status
        /// NRND-for-new ranks as Warning. Example: 100 required with usable stock of 60 and 50
        /// passes the sum check (110). Both stocks are below max(orderQty, 100), though, so the
        /// result is Risky, since no single supplier can cover it.
        /// </summary>
        private static RiskLevel EstimateRisk(IPrioritySolution solution, BomItem bomItem, out string comment)
        {
            var quantityRequired = bomItem.Component.Quantity;
            if (solution.CheckHasNoSolutionsIssue(out comment))
            {
                return RiskLevel.Risky;
            }

            // First() throws on an empty sequence, so PartChoices must hold at least one choice by
            // this point.
            var firstSolution = solution.PartChoices.First();
            var firstSolutionLifecycleStatus = firstSolution.PartChoice.LifecycleStatusId;

            if (firstSolutionLifecycleStatus == BomLifecycleStatusId.NotRecommended ||
                firstSolutionLifecycleStatus == BomLifecycleStatusId.EndOfLife)
            {
                comment = "Lifecycle is " + firstSolution.PartChoice.LifecycleStatus;
                return RiskLevel.Risky;
            }

            // The stock checks consider only choices that are not at the User risk level.
            var usableChoices = solution.PartChoices.Non(BomPartChoiceRiskLevel.User).ToList();

            if (usableChoices.Sum(c => c.AvailableQuantity) < quantityRequired)
            {
                comment = "Suppliers have not enough stock";
                return RiskLevel.Risky;
            }

            if (usableChoices.All(c =>
                                      c.AvailableQuantity < Math.Max(c.OrderQuantity, bomItem.Component.Quantity)))
            {
                comment = "Suppliers have not enough stock";
                return RiskLevel.Risky;
            }
            // Unlike the stock checks, the price check looks at all choices, including User ones.
            if (solution.PartChoices.All(c => !c.UnitPrice.IsPriceValid()))
            {
                comment = "Suppliers have not price";
                return RiskLevel.Risky;
            }

            if (firstSolutionLifecycleStatus == BomLifecycleStatusId.Nrndfornew)
            {
                comment = firstSolution.PartChoice.LifecycleStatus;
                return RiskLevel.Warning;
            }

            comment = "no certain risks discovered";
            return RiskLevel.Normal;
        }

        public List<NavigateOption> NavigateToPartOptions { get => GetNavigateOptions(); }

        /// <summary>
        /// Two options are offered: the local part-search command, and the base class's
        /// NavigateToPartCommand.
        /// </summary>
        private List<NavigateOption> GetNavigateOptions()
        {
            return new List<NavigateOption>
            {
                new(SupplyChainStrings.OpenInMPS, null, OpenInMPSCommand),
                new(SupplyChainStrings.OpenInOctopart, null, NavigateToPartCommand)
            };
        }

        private void OpenInMPS()
        {
            // Shows the part-search panel first, then sends the search query "MPN Manufacturer" to
            // that module.
            DXP.Utils.MessageRouterSendCommandToModule("Client:CustomizeResources",
                                                       "ObjectKind=Panel|Action=Show|Id=Melnotro.Edp.PartSearch.Plugin", null);
            DXP.Utils.MessageRouterSendCommandToModule("Melnotro.Edp.PartSearch.Plugin:SearchPart", MPN + " " + ManufacturerName, null);
        }

        private ProviderPartLifecycleInfo GetLifecycleInfo(IPartLifecycle partLifecycle)
        {
            return new ProviderPartLifecycleInfo()
            {
                Id = partLifecycle.Id,
                RiskLevel = GetExtraDataLifecycleRiskLevel(partLifecycle.RiskLevel),
                DisplayName = partLifecycle.DisplayName,
                Description = partLifecycle.Description,
                ProviderVerifiedDescription = partLifecycle.Provider.VerifiedDescription,
                SortOrder = partLifecycle.SortOrder,
                ProviderIconUrl = partLifecycle.ProviderIconUrl,
                ProviderName = partLifecycle.Provider.Name
            };
        }

        /// <summary>
        /// Any risk level not listed maps to Normal.
        /// </summary>
        private Edp.SupplyChain.Contracts.Dto.ExtraData.LifecycleRiskLevel GetExtraDataLifecycleRiskLevel(LifecycleRiskLevel riskLevel)
        {
            return riskLevel switch
            {
                LifecycleRiskLevel.Normal => Edp.SupplyChain.Contracts.Dto.ExtraData.LifecycleRiskLevel.Normal,
                LifecycleRiskLevel.Warning => Edp.SupplyChain.Contracts.Dto.ExtraData.LifecycleRiskLevel.Warning,
                LifecycleRiskLevel.Error => Edp.SupplyChain.Contracts.Dto.ExtraData.LifecycleRiskLevel.Error,
                LifecycleRiskLevel.Obsolete => Edp.SupplyChain.Contracts.Dto.ExtraData.LifecycleRiskLevel.Obsolete,
                _ => Edp.SupplyChain.Contracts.Dto.ExtraData.LifecycleRiskLevel.Normal
            };
        }
    }
}
