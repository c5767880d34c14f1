/*
 * Adapts one BOM item's prioritized part choices from a single supplier to the supply-solution row
 * that the base view model renders. The base class calls the Get overrides to read supplier,
 * price, quantity, risk, data source and freshness values from each part choice. Pin, priority,
 * delete and edit actions write through the choice acceptor or the item's catalog. Each then
 * raises property or BOM change notifications so dependent views refresh.
 */
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Schema;
using Melnotro.SupplyChain.Views;
using Melnotro.GarneZa.Server.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ActiveBOM.Server.Common;
using Melnotro.ActiveBOM.Server.Properties;
using Melnotro.ActiveBOM.Catalog;

using Melnotro.ActiveBOM.Solutions;

namespace Melnotro.ActiveBOM.Server.ViewModels
{
	public class BomSupplySolutionItemViewModel : SupplySolutionItemViewModelBase<IPriorityPartChoice>
	{
		private readonly BomItem bomItem;
		/// <summary>
		/// Kept here as well as in the base for pin and priority writes; the IsPinned setter does
		/// nothing when it is null.
		/// </summary>
		private readonly IPartChoiceAcceptor choiceTarget;

		public BomSupplySolutionItemViewModel(BomItem bomItem, IEnumerable<IPriorityPartChoice> partChoicesFromSingleSupplier, IPartChoiceAcceptor choiceTarget)
			: base(partChoicesFromSingleSupplier, choiceTarget)
		{
			this.bomItem = bomItem;
			this.choiceTarget = choiceTarget;

			// True if any choice in the group failed its custom price lookup; an empty group gives
			// false.
			IsFailedGetCustomPrices = partChoicesFromSingleSupplier.Any(partChoice => partChoice.PartChoice.IsFailedGetCustomPrices);
		}

		protected override string GetSupplierName(IPriorityPartChoice partChoice)
		{
			return partChoice.PartChoice.Supplier;
		}

		protected override SpnChoiceViewModel GetSpnChoiceViewModel(IPriorityPartChoice partChoice)
		{
			return new SpnChoiceViewModel<IPriorityPartChoice>(partChoice, this);
		}

		protected override SupplySolutionsView.RiskLevel GetRiskLevel(IPriorityPartChoice partChoice)
		{
			switch (partChoice.RiskLevel)
			{
				case BomPartChoiceRiskLevel.Best:
					return SupplySolutionsView.RiskLevel.Best;
				case BomPartChoiceRiskLevel.Acceptable:
					return SupplySolutionsView.RiskLevel.Acceptable;
				case BomPartChoiceRiskLevel.Risky:
					return SupplySolutionsView.RiskLevel.Risky;
				case BomPartChoiceRiskLevel.Lost:
					return SupplySolutionsView.RiskLevel.Lost;
				default:
					// A risk level outside the four mapped values throws instead of falling back
					// to a default.
					throw new ArgumentOutOfRangeException();
			}
		}

		protected internal override double GetUnitPrice(IPriorityPartChoice partChoice)
		{
			return partChoice.UnitPrice;
		}

		protected override double GetOrderPrice(IPriorityPartChoice partChoice)
		{
			return partChoice.OrderPrice;
		}

		protected internal override string GetPricesCurrency(IPriorityPartChoice partChoice)
		{
			return partChoice.Currency;
		}

		protected internal override int GetAvailableQuantity(IPriorityPartChoice partChoice)
		{
			return partChoice.AvailableQuantity;
		}

		protected override int GetOrderQuantity(IPriorityPartChoice partChoice)
		{
			// The order quantity never drops below the component's BOM quantity: an order quantity
			// of 100 with a component quantity of 250 yields 250.
			return Math.Max(partChoice.OrderQuantity, bomItem.Component.Quantity);
		}

		protected internal override string GetSupplierPartNo(IPriorityPartChoice partChoice)
		{
			return partChoice.PartChoice.SupplierPartNo;
		}

		protected internal override string GetSupplierPartUrl(IPriorityPartChoice partChoice)
		{
			return partChoice.PartChoice.SupplierUrl;
		}

		public override bool IsPinned
		{
			// With no chosen choice, the row reads as unpinned.
			get => Choosen?.PartChoice.Pinned ?? false;
			set
			{
				if (choiceTarget == null)
					return;

				// The acceptor is updated first, then the row notification, then the BOM-wide
				// notification, so listeners read the new state.
				choiceTarget.SetPinned(Choosen.PartChoice, value);

				OnPropertyChanged(nameof(IsPinned));
				bomItem.NotifySupplySolutionsChanged();
			}
		}

		public override uint Priority
		{
			get => choiceTarget.GetChoiceProprity(Choosen.PartChoice);
			set
			{
				choiceTarget.AssignChoice(Choosen.PartChoice, value, true);

				OnPropertyChanged(nameof(Priority));
				// IsPinned is raised alongside Priority so bindings re-read the pin state after
				// the assignment.
				OnPropertyChanged(nameof(IsPinned));
				bomItem.NotifySupplySolutionsChanged();
			}
		}
		protected override IEnumerable<PriceBreakViewModel> GetPriceBreaks(IPriorityPartChoice partChoice)
		{
			// Each price break becomes a label of its quantity, "@" and its unit price with the
			// currency sign, and keeps the raw unit price.
			return partChoice.PartChoice.PriceBreak.Select(pb => new PriceBreakViewModel($"{pb.Quantity} @ {pb.UnitPrice.FormatWithCurrencySign(partChoice.Currency)}", pb.UnitPrice));
		}

		/// <summary>
		/// A row is inactive when its chosen choice is not used in the BOM.
		/// </summary>
		public override bool IsInactive => !Choosen.UseInBom;

		protected override SpnDataSource? GetDataSourceType(IPriorityPartChoice partChoice)
		{

			// The provider name wins over the choice type: "ODBC" maps to Database and "Alnevio"
			// to Vault. Any other provider falls back to the choice type, where Undefined and
			// unlisted types give no source.
			switch (partChoice.PartChoice.ProviderName)
			{
				case "ODBC":
					return SpnDataSource.Database;

				case "Alnevio":
					return SpnDataSource.Vault;

				default:
					{
						switch (partChoice.PartChoice.PartChoiceType)
						{
							case BomPartChoiceType.Undefined:
								return null;
							case BomPartChoiceType.Manual:
							case BomPartChoiceType.ManualPrecedence:
								return SpnDataSource.Manual;
							case BomPartChoiceType.Component:
							case BomPartChoiceType.ComponentPrecedence:
								return SpnDataSource.Vault;
							default:
								return null;
						}
					}
			}

		}

		protected override string GetDataSourceDisplayName(IPriorityPartChoice partChoice)
		{
			// Switches on the base DataSource property rather than on the argument. A Database
			// source shows the choice's supplier source when it is non-empty, otherwise the
			// catalog provider name.
			switch (DataSource)
			{
				case SpnDataSource.Vault:
					return Resources.PartsProviderDisplayName;
				case SpnDataSource.Database:
					return string.IsNullOrEmpty(partChoice.PartChoice.SupplierSource)
						? Resources.PartCatalogPartsProviderDisplayName
						: partChoice.PartChoice.SupplierSource;
				case SpnDataSource.Manual:
					return Resources.ManualSolutionPartsSourceDisplayName;
				default:
					return Resources.UnknownPartSourceDisplayName;
			}
		}

		protected override int GetUnusedQuantity()
		{
			// Only the Undefined view mode reports a surplus: an order of 250 against a production
			// quantity of 200 gives 50. Every other mode gives 0.
			return bomItem.Bom.ViewMode == ActiveBomViewMode.Undefined ? OrderQuantity - bomItem.Component.GetProductionQuantity() : 0;
		}

		protected override string GetSupplierPackaging(IPriorityPartChoice partChoice)
		{
			return partChoice.PartChoice.SupplierPackaging;
		}

		protected override string GetLocation(IPriorityPartChoice partChoice)
		{
			var priceBreaks = partChoice.PartChoice.PriceBreak;
			// Takes the first price break that has a non-empty location; a null list or no such
			// entry gives null.
			return priceBreaks?.FirstOrDefault(item => !string.IsNullOrEmpty(item.Location))?.Location;
		}

		protected override AttentionedValue GetLastUpdatedDateTime(IPriorityPartChoice partChoice)
		{
			var value = partChoice.PartChoice.LastUpdatedAt;

			if (!value.HasValue)
				return new AttentionedValue(FormatLastUpdate("no data"), AttentionLevel.Unknown);

			// Counts calendar days between the update date and today, so a later time of day on
			// the update date still yields the same count.
			var daysSinceUpdate = (DateTime.Today - value.Value.Date).Days;
			// 0 to 7 days is Good, 8 to 30 is Warning, 31 or more is Error; for example, 10 days
			// gives Warning and "10 days ago".
			var attention = daysSinceUpdate > 30
				? AttentionLevel.Error
				: daysSinceUpdate > 7
					? AttentionLevel.Warning
					: AttentionLevel.Good;

			var text = daysSinceUpdate == 0 ? "today" : daysSinceUpdate == 1 ? "yesterday" : $"{daysSinceUpdate} days ago";
			return new AttentionedValue(FormatLastUpdate(text), attention);
		}

		private string FormatLastUpdate(string text)
		{
			return $"Last update: {text}";
		}

		protected override bool GetIsEditingAvailable(IPriorityPartChoice partChoice)
		{
			// Editing is offered only for choice types that IsManual accepts.
			return partChoice.PartChoice.PartChoiceType.IsManual();
		}

		protected override void DeleteSolution()
		{
			// Only choices that implement IActiveBomPartChoice can be deleted; other choices are
			// ignored.
			var partChoice = Choosen?.PartChoice as IActiveBomPartChoice;
			if (partChoice == null)
				return;

			if (bomItem.CatalogItem.RemovePartChoice(partChoice))
			{
				// The catalog change is raised only when the removal succeeded.
				bomItem.Bom.OnCatalogChanged();
			}
		}

		protected override void EditSolution()
		{
			var partChoice = Choosen?.PartChoice as IActiveBomPartChoice;
			if (partChoice == null)
				return;

			// The owning solution may be null if none contains the choice; it is passed on as is.
			var solution = bomItem.CatalogItem.Solutions.FirstOrDefault(s =>
				s.PartChoices.Contains(partChoice));
			ManualSolutionHelper.TryEditPartChoice(bomItem, partChoice, solution);
		}
	}
}
