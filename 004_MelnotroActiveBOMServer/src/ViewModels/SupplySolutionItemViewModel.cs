/*
 * Abstract base for a row showing one supply solution. Derived classes supply the supplier, stock,
 * price, quantity, priority and risk data. The base owns the price-break collection and a command
 * that opens the supplier part URL. The command's can-execute check only tests that the URL is
 * non-empty. Execution also validates the URL, shows a message box when it is missing or invalid,
 * and after starting the process passes the URL to an overridable hook.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using DevExpress.Mvvm;
using System.Collections.Generic;
using Melnotro.BOM.SupplyChain.Contracts;

using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Classes.Utils;
using Melnotro.SupplyChain.Views;
using RiskLevel = Melnotro.SupplyChain.Views.SupplySolutionsView.RiskLevel;
using Melnotro.ActiveBOM.Server.Common;
using Melnotro.BOM.Contracts;

namespace Melnotro.ActiveBOM.Server.ViewModels;
public abstract class SupplySolutionItemViewModel : NotifyPropertyChangedBase
{
    protected SupplySolutionItemViewModel()
    {
        PriceBreaks = new ObservableCollection<PriceBreakListItemViewModel>();
        // The lambda re-reads SupplierPartUrl each time the command is queried, so availability
        // follows the derived class's current value.
        NavigateToSupplierPartCommand = new DelegateCommand(GoToSupplierPartUrl, () => CanGoToSupplierPartUrl());
    }

    public abstract RiskLevel Status { get; }
    public abstract uint Priority { get; set; }
    public abstract IEnumerable<uint> AvailablePriorities { get; }
    public abstract bool IsPinned { get; set; }
    public abstract string SupplierName { get; }
    public abstract string SupplierPartNoText { get; }
    public abstract string SupplierPartUrl { get; }
    public abstract string Stock { get; }
    public abstract ValueStatus StockStatus { get; }
    public abstract string StockComment { get; }
    public abstract string UnitPriceText { get; }
    public abstract ValueStatus UnitPriceStatus { get; }
    public ObservableCollection<PriceBreakListItemViewModel> PriceBreaks { get; }
    public abstract AttentionedValue OrderPrice { get; }
    public abstract int OrderQuantity { get; }
    public abstract string OrderQuantityComment { get; }
    public abstract ValueStatus OrderQuantityStatus { get; }
    public ICommand NavigateToSupplierPartCommand { get; }

    public abstract SpnDataSource? DataSource { get; }
    public abstract AttentionedValue LastUpdated { get; }

    /// <summary>
    /// Combines the enum name of Status with ", not used" when IsInactive is true, otherwise with
    /// ", used in BOM".
    /// </summary>
    public string StatusText => $"{Status}{(IsInactive ? ", not used" : ", used in BOM")}";
    public virtual bool IsInactive => false;
    public virtual ICommand? EditSolutionCommand { get; }
    public virtual ICommand? DeleteSolutionCommand { get; }
    public virtual bool IsEditingAvailable { get; }

    private void GoToSupplierPartUrl()
    {
        string url = SupplierPartUrl;
        // Checked again here because Execute can be invoked without first consulting the
        // can-execute check.
        if (string.IsNullOrEmpty(url))
        {
            MessageBox.Show("No URL for supplier part no. available.", "");
            return;
        }

        // A non-empty but malformed URL stops here with a message that echoes the offending text,
        // so no process is started.
        if (!url.IsValidUrl())
        {
            MessageBox.Show($"Invalid supplier part no. URL was provided:\n{url}", "");
            return;
        }

        ProcessHelper.SafeStartProcess(url);

        // Reached only after a valid URL was handed to the process starter; the hook does nothing
        // unless a derived class overrides it.
        OnNavigateToSupplierPartCommand(url);
    }
    protected virtual void OnNavigateToSupplierPartCommand(string url)
    {
    }

    /// <summary>
    /// Only checks presence, not validity, so the command stays enabled for malformed URLs.
    /// </summary>
    private bool CanGoToSupplierPartUrl() => !string.IsNullOrEmpty(SupplierPartUrl);
}
