/*
 * Base view model for one row of supply solutions, holding the part choices offered by a single
 * supplier. Subclasses implement the abstract accessors for their choice type. Most displayed
 * properties are computed on each read by passing the currently chosen choice to one of them.
 * Setting Choosen drives the row: it raises change notifications for those computed properties and
 * rebuilds the price-break list. Priority, edit and delete are exposed as commands, with editing
 * and deleting left to subclasses.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Melnotro.BOM;
using Melnotro.BOM.Validation;
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.SupplyChain.BomAdapters;
using Melnotro.SupplyChain.Views;
using Melnotro.ActiveBOM.Server.ViewModels;
using RiskLevel = Melnotro.SupplyChain.Views.SupplySolutionsView.RiskLevel;
using DevExpress.Mvvm;

namespace Melnotro.GarneZa.Server.ViewModels;

public abstract class SupplySolutionItemViewModelBase<TPartChoice> : SupplySolutionItemViewModel
{
    /// <summary>
    /// Maximum number of rows in the short price-break list, counting the "Show more" entry.
    /// </summary>
    private const int PriceBreakShortListLength = 4;

    private readonly IPartChoiceAcceptor choiceTarget;
    private TPartChoice choosen;

    protected SupplySolutionItemViewModelBase(IEnumerable<TPartChoice> partChoicesFromSingleSupplier,
        IPartChoiceAcceptor choiceTarget)
    {
        this.choiceTarget = choiceTarget;

        // The input is read once into a list. An empty input leaves SupplierName null and Choosen
        // at its default value.
        var partChoices = partChoicesFromSingleSupplier.ToList();
            
        SupplierName = partChoices.Select(GetSupplierName).FirstOrDefault();
        // This assignment runs the Choosen setter, which calls subclass accessors through
        // UpdatePriceBreaks before the derived constructor body has run. Overrides must therefore
        // not depend on fields assigned in that body.
        Choosen = partChoices.FirstOrDefault();
        AvailablePartChoices = new ObservableCollectionEx<SpnChoiceViewModel>(partChoices.Select(GetSpnChoiceViewModel));

        // Priority is a plain auto-property, so this command changes it without raising a
        // notification; NotifyPriorityChanged raises one separately.
        SetPriorityCommand = new DelegateCommand<uint>(value =>
        {
            Priority = value;
        });

        UpdatePriceBreaks(makeShortList: true);

        EditSolutionCommand = new DelegateCommand(EditSolution);
        DeleteSolutionCommand = new DelegateCommand(DeleteSolution);
    }

    protected abstract void DeleteSolution();

    protected abstract void EditSolution();

    internal void NotifyPriorityChanged()
    {
        OnPropertyChanged(nameof(Priority));
    }

    public bool IsFailedGetCustomPrices { get; set; }

    public bool IsStubForFailedGetCustomPrices =>
        false;

    protected internal abstract int GetAvailableQuantity(TPartChoice partChoice);

    protected internal abstract string GetPricesCurrency(TPartChoice partChoice);

    protected internal abstract string GetSupplierPartNo(TPartChoice partChoice);

    protected internal abstract string GetSupplierPartUrl(TPartChoice partChoice);

    protected internal abstract double GetUnitPrice(TPartChoice partChoice);

    protected abstract SpnDataSource? GetDataSourceType(TPartChoice partChoice);

    protected abstract string GetDataSourceDisplayName(TPartChoice partChoice);

    protected abstract 
        double GetOrderPrice(TPartChoice partChoice);

    protected abstract int GetOrderQuantity(TPartChoice partChoice);

    protected abstract IEnumerable<
        PriceBreakViewModel> GetPriceBreaks(TPartChoice partChoice);

    protected abstract int GetUnusedQuantity();

    protected abstract RiskLevel GetRiskLevel(TPartChoice partChoice);

    protected abstract SpnChoiceViewModel GetSpnChoiceViewModel(TPartChoice partChoice);

    protected abstract string GetSupplierName(TPartChoice partChoice);

    protected abstract string GetSupplierPackaging(TPartChoice partChoice);

    protected abstract string GetLocation(TPartChoice partChoice);

    protected abstract AttentionedValue GetLastUpdatedDateTime(TPartChoice partChoice);

    protected abstract bool GetIsEditingAvailable(TPartChoice partChoice);

    public ObservableCollectionEx<
        SpnChoiceViewModel> AvailablePartChoices { get; }

    /// <summary>
    /// Falls back to an empty sequence when no choice target was given.
    /// </summary>
    public override IEnumerable<uint> AvailablePriorities =>
        choiceTarget?.AvalablePriorities ?? Enumerable.Empty<uint>();

    public TPartChoice Choosen
    {
        get => choosen;
        set
        {
            // The computed properties below raise no notifications of their own. Each one that
            // reads Choosen must be listed here, or the view keeps showing its old value.
            Set(ref choosen, value);
            OnPropertyChanged(nameof(OrderPrice));
            OnPropertyChanged(nameof(UnitPriceText));
            OnPropertyChanged(nameof(Stock));
            OnPropertyChanged(nameof(SupplierPartNoText));
            OnPropertyChanged(nameof(Priority));
            OnPropertyChanged(nameof(IsPinned));
            OnPropertyChanged(nameof(DataSource));
            OnPropertyChanged(nameof(DataSourceDisplayName));
            OnPropertyChanged(nameof(OrderQuantity));
            OnPropertyChanged(nameof(OrderQuantityComment));
            OnPropertyChanged(nameof(OrderQuantityStatus));
            OnPropertyChanged(nameof(Status));
            OnPropertyChanged(nameof(StockComment));
            OnPropertyChanged(nameof(StockStatus));
            OnPropertyChanged(nameof(SupplierPartUrl));
            OnPropertyChanged(nameof(UnitPriceStatus));
            OnPropertyChanged(nameof(SupplierPackaging));
            OnPropertyChanged(nameof(Location));
            OnPropertyChanged(nameof(LastUpdated));
            OnPropertyChanged(nameof(IsEditingAvailable));
            UpdatePriceBreaks(makeShortList: true);
        }
    }

    public override SpnDataSource? DataSource => GetDataSourceType(Choosen);
    public string DataSourceDisplayName => GetDataSourceDisplayName(Choosen);

    public override bool IsPinned { get; set; }

    public bool MoreThenOneSpnAvailable =>
        AvailablePartChoices.
        Count > 1;

    public override AttentionedValue OrderPrice
    {
        get
        {
            // The second argument marks whether the price is valid; the text is built even when it
            // is not.
            var price = GetOrderPrice(Choosen);

            return new("Order: " + price.FormatWithCurrencySign(GetPricesCurrency(Choosen)),
                price.IsValidPrice());
        }
    }

    public override int OrderQuantity => GetOrderQuantity(Choosen);

    public override string OrderQuantityComment
    {
        get
        {
            var unusedQty = GetUnusedQuantity();

            // Null when nothing is left over; for example, 5 unused pieces give "Surplus: 5 pcs.".
            return unusedQty <= 0 ? null : $"Surplus: {unusedQty} pcs.";
        }
    }

    public override ValueStatus OrderQuantityStatus
    {
        get
        {
            var unusedQty = GetUnusedQuantity();

            if (unusedQty > 0)
            {
                return ValueStatus.Attention;
            }

            return ValueStatus.Neutral;
        }
    }

    public override uint Priority { get; set; }
    public ICommand<uint> SetPriorityCommand { get; }

    /// <summary>
    /// Counts the choices besides the shown one; for example, three choices give "2 more SPN(s)
    /// available".
    /// </summary>
    public string SpnsAvailabilityComment =>
        $@"{AvailablePartChoices.Count - 1} more SPN(s) available";

    public override RiskLevel Status => GetRiskLevel(Choosen);

    public override string Stock
    {
        get
        {
            var availableQty = GetAvailableQuantity(Choosen);

            // A quantity that fails IsValidQuantity is shown as "no info" instead of a number.
            return !availableQty.IsValidQuantity() ? "no info" : availableQty.ToString();
        }
    }

    public override string StockComment
    {
        get
        {
            if (!NotEnoughtIsStock)
            {
                return null;
            }

            return "Not enough stock";
        }
    }

    public override ValueStatus StockStatus
    {
        get
        {
            // A shortage and a missing stock figure are both Critical, but StockComment gives text
            // only for the shortage.
            if (NotEnoughtIsStock
                || NoStockInfo)
            {
                return ValueStatus.Critical;
            }

            return ValueStatus.Neutral;
        }
    }

    public override string SupplierName { get; }

    public override string SupplierPartNoText => GetSupplierPartNo(Choosen);

    public override string SupplierPartUrl => GetSupplierPartUrl(Choosen);

    public override
        ValueStatus UnitPriceStatus
    {
        get
        {
            if (GetUnitPrice(Choosen).IsValidPrice())
            {
                return ValueStatus.Neutral;
            }

            return ValueStatus.Critical;
        }
    }

    public override string UnitPriceText => GetUnitPrice(Choosen).FormatWithCurrencySign(GetPricesCurrency(Choosen));

    private bool NoStockInfo =>
        !GetAvailableQuantity(Choosen).IsValidQuantity();

    public string SupplierPackaging => GetSupplierPackaging(Choosen);
    public string Location => GetLocation(Choosen);

    public override AttentionedValue LastUpdated => GetLastUpdatedDateTime(Choosen);

    private bool NotEnoughtIsStock
    {
        get
        {
            var availableQty = GetAvailableQuantity(Choosen);

            // A shortage counts only when the stock figure is valid. For example, 100 available
            // against an order of 150 is a shortage, while an invalid stock figure never is.
            return availableQty.IsValidQuantity() && GetOrderQuantity(Choosen) > availableQty;
        }
    }

    private void UpdatePriceBreaks(bool makeShortList)
    {
        var maxLength = PriceBreakShortListLength;

        var items = new List<PriceBreakListItemViewModel>(GetPriceBreaks(Choosen));

        // With six price breaks, the short list keeps the first three and adds "Show more", four
        // rows in all, while the full list shows all six plus "Show less". Lists of four or fewer
        // get no command entry in either mode. Each command entry calls back into this method with
        // the other mode.
        if (makeShortList && items.Count > maxLength)
        {
            items = items.Take(maxLength - 1).ToList();
            items.Add(new PriceBreakListCommandItemViewModel("Show more", () => UpdatePriceBreaks(false)));
        }
        else if (!makeShortList && items.Count > maxLength)
        {
            items.Add(new PriceBreakListCommandItemViewModel("Show less", () => UpdatePriceBreaks(true)));
        }

        PriceBreaks.Assign(items);
    }
    public override ICommand EditSolutionCommand { get; }
    public override ICommand DeleteSolutionCommand { get; }

    public override bool IsEditingAvailable => GetIsEditingAvailable(Choosen);
}
