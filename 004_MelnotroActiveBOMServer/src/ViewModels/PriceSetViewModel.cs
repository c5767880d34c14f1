/*
 * Turns a bill of materials' totals into two display rows, price per board and order price, each
 * with actual and target values in the BOM's currency. The constructor subscribes to totals
 * changes and hands Update to bom.Changing.InvokeOnceEnded rather than running it at once. Update
 * rebuilds both rows from the current totals and raises All. Until the first update, PerBoard and
 * Total are null.
 */
using Melnotro.BOM;
using Melnotro.Controls.Wpf;
using System.Collections.Generic;

namespace Melnotro.ActiveBOM.Server.ViewModels;

public class PriceSetViewModel : NotifyPropertyChangedBase
{
    private readonly BillOfMaterials bom;

    private PriceItemViewModel perBoard;
    private PriceItemViewModel total;

    public PriceSetViewModel(BillOfMaterials billOfMaterials)
    {
        bom = billOfMaterials;

        // The event arguments are ignored; Update reads all four totals from the BOM itself.
        bom.Totals.Changed += (_, _) =>
        {
            bom.Changing.InvokeOnceEnded(Update);
        };
    }

    public PriceItemViewModel PerBoard
    {
        get => perBoard;
        set
        {
            perBoard = value;

            OnPropertyChanged(nameof(All));
        }
    }

    public PriceItemViewModel Total
    {
        get => total;
        set
        {
            total = value;

            OnPropertyChanged(nameof(All));
        }
    }

    /// <summary>
    /// A new two-element array is built on each read, so it holds nulls before the first update.
    /// </summary>
    public IEnumerable<PriceItemViewModel> All => new[] { PerBoard, Total };

    private void Update()
    {
        var currencyCode = bom.Currency;

        PerBoard = new PriceItemViewModel
        {
            Title = "Price per Board",
            Actual = new PriceInfoViewModel(bom.Totals.ActualPricePerBoard, currencyCode),
            Target = new PriceInfoViewModel(bom.Totals.TargetPricePerBoard, currencyCode)
        };

        Total = new PriceItemViewModel
        {
            Title = "Order Price",
            Actual = new PriceInfoViewModel(bom.Totals.ActualPriceTotal, currencyCode),
            Target = new PriceInfoViewModel(bom.Totals.TargetPriceTotal, currencyCode),
        };

        OnPropertyChanged(nameof(All));
    }
}

public class PriceItemViewModel
{
    public string Title { get; set; }
    public PriceInfoViewModel Actual { get; set; }
    public PriceInfoViewModel Target { get; set; }
}

public class PriceInfoViewModel
{
    public string Value { get; }
    public string CurrencyCode { get; }

    public PriceInfoViewModel(double value, string currencyCode)
    {
        CurrencyCode = currencyCode;
        // The money text is formatted once here, so a later change to the BOM's figures needs a
        // new instance.
        Value = $"{value.AsMoney()}";
    }

    public override string ToString()
    {
        // For example, a Value of "12.50" with code "EUR" gives "12.50 EUR".
        return Value + " " + CurrencyCode;
    }
}
