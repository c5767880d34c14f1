/*
 * Runs a quote panel: it asks the repository for a rapid quote, turns the result into a price, a
 * ship date and a list of cost breakdown items, and loads the project's design violations. The
 * quote, the violations and the board count gate whether an order can be submitted. State is
 * shared through quoteWasSent, hasBomViolations, bomViolation, the Violations list and
 * isQuoteOutdated. GetRapidQuote must set QuoteWasSent before it reloads violations, because
 * LoadBoardViolations does nothing until a quote was sent. Messenger messages either start a new
 * quote request or mark the current quote as outdated.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Data;
using System.Windows.Input;
using Melnotro.Altimade.Contracts.Enums;
using Melnotro.Altimade.Contracts.Model;
using Melnotro.Altimade.Contracts.Model.ProjectDesignData;
using Melnotro.Altimade.Contracts.Model.Validations;
using Melnotro.Altimade.Contracts.Repositories;
using Melnotro.Altimade.Contracts.Constants;
using Melnotro.Altimade.UI.Converters;
using Melnotro.Altimade.UI.Infrastructure;
using Melnotro.Altimade.UI.Infrastructure.Validation;
using Melnotro.Altimade.UI.Infrastructure.ViewModels;
using Melnotro.Altimade.UI.Messages;
using Melnotro.Altimade.UI.Properties;
using Melnotro.Altimade.UI.ViewModels.ViewModelItems;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Dialogs;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.Altimade.UI.ViewModels;

/// <summary>
/// Also receives width changes through NotifySizeChanged, which switches breakdown labels and the
/// ship date between short and long forms.
/// </summary>
public class EstimatedQuoteViewModel : ViewModelBase,
                                       IDimensionalViewModel
{
    private ICommand runDrcCheckCommand;

    private ICommand getRapidQuoteCommand;

    private ICommand learnMoreCommand;

    private ICommand submitOrderCommand;

    private ICommand viewTermsOfServiceCommand;

    private ICommand viewPrivatePolicyCommand;

    private ICommand showBomIssuesCommand;
    /// <summary>
    /// Placeholder shown for Price and Days whenever there is no usable quote.
    /// </summary>
    private const string EmptyData = "-";

    private const int MinBoardCount = 1;
    /// <summary>
    /// Upper bound checked by ValidateBoardCount; the BoardsCount setter clamps only the lower end,
    /// so larger values are stored and then reported by the validation rule.
    /// </summary>
    private const int MaxBoardCount = 100;

    private readonly IProjectInfo projectInfo;
    private readonly IRepository  repository;

    private ICollectionView      violationsView;
    private bool                 isViolationLoading;
    private bool                 showShortBreakDownName;
    private bool                 quoteWasSent;
    private int                  boardsCount;
    private BoardPreferencesViewModel boardPreferences;
    private PropertyLoader<System.Windows.Media.Imaging.BitmapImage> previewImage;
    private bool isLoading;
    private bool isPreferencesShown;
    private bool hasBomViolations;
    /// <summary>
    /// Set by LoadBoardViolations when the quote reports BOM violations and null otherwise; it
    /// decides which path ShowBomIssues and CanShowBomIssues take.
    /// </summary>
    private ViolationInfoViewModel bomViolation;
    private bool isQuoteDetailExpanded;
    private string price = EmptyData;
    private string days = EmptyData;
    /// <summary>
    /// Starts true so that the outdated or not-sent message applies before the first quote is
    /// fetched.
    /// </summary>
    private bool isQuoteOutdated = true;

    public ObservableCollectionEx<ViolationInfoViewModel> Violations { get; } = new();

    /// <summary>
    /// A negative value means there is no ship date, and UpdateShipDateInfo then shows EmptyData.
    /// </summary>
    public int MinQuoteDays { get; set; } = -1;

    public ObservableCollectionEx<CostBreakdownItemViewModel> CostBreakdownItems { get; } = new();

    public EstimatedQuoteViewModel(IProjectInfo   projectInfo,
                                   IRepository    repository,
                                   IMessenger     messenger)
        : base(messenger)
    {
        this.repository  = repository;
        this.projectInfo = projectInfo;

        // Written to the field rather than the property, so construction neither writes the count
        // back to the repository nor marks the quote outdated.
        this.boardsCount = projectInfo.BoardCount;

        // The preferences view model calls this back to mark the current quote outdated.
        this.boardPreferences = new BoardPreferencesViewModel(projectInfo, repository, () => { this.IsQuoteOutdated = true; });

        // Registers ValidateBoardCount as the rule for BoardsCount, with the resource text as its
        // message.
        this.Rules.Add(new DelegateRule<NotifyPropertyChangedBase>(nameof(this.BoardsCount),
                                                                   UI.Properties.Resources.BoardCountValidation,
                                                                   this.ValidateBoardCount));

        // A GetRapidQuoteMessage runs the quote command through its CanExecute guard; an
        // OutdatedQuoteMessage only raises the outdated flag.
        this.Messenger.Register<GetRapidQuoteMessage>(this, this.OnGetRapidQuoteMessage);
        this.Messenger.Register<OutdatedQuoteMessage>(this, this.OnGetOutdatedQuoteMessage);
    }

    public ICommand RunDrcCheckCommand
    {
        get
        {
            // Each command is created once and cached, so every binding gets the same instance and
            // the RaiseCanExecuteChanged call in GetRapidQuote reaches the bound command.
            return this.runDrcCheckCommand ??= new SimpleCommand(this.RunDRCCheck);
        }
    }

    public ICommand GetRapidQuoteCommand
    {
        get
        {
            return this.getRapidQuoteCommand ??= new SimpleCommand(this.GetRapidQuote, this.CanGetRapidQuote);
        }
    }

    public ICommand LearnMoreCommand
    {
        get
        {
            return this.learnMoreCommand ??= new SimpleCommand(this.LearnMore);
        }
    }

    public ICommand SubmitOrderCommand
    {
        get
        {
            return this.submitOrderCommand ??= new SimpleCommand(this.SubmitOrder, this.CanSubmitOrder);
        }
    }

    public ICommand ViewTermsOfServiceCommand
    {
        get
        {
            return this.viewTermsOfServiceCommand ??= new SimpleCommand(this.ViewTermsOfService);
        }
    }

    public ICommand ViewPrivatePolicyCommand
    {
        get
        {
            return this.viewPrivatePolicyCommand ??= new SimpleCommand(this.ViewPrivatePolicy);
        }
    }

    public ICommand ShowBomIssuesCommand
    {
        get
        {
            return this.showBomIssuesCommand ??= new SimpleCommand(this.ShowBomIssues, this.CanShowBomIssues);
        }
    }

    /// <summary>
    /// True when at least one violation has Error severity; an empty list gives false.
    /// </summary>
    public bool HasBrokenRules
    {
        get
        {
            if (this.Violations.Count > 0)
            {
                return this.Violations.Count(x => x.Severity == ViolationSeverity.Error) > 0;
            }

            return false;
        }
    }

    /// <summary>
    /// True only when warnings exist and no errors do, so HasWarnRules and HasBrokenRules are never
    /// both true.
    /// </summary>
    public bool HasWarnRules
    {
        get
        {
            if (this.Violations.Count > 0)
            {
                if (this.Violations.Count(x => x.Severity == ViolationSeverity.Warning) > 0)
                {
                    return !this.HasBrokenRules;
                }
            }

            return false;
        }
    }

    public string SubmitOrderInfo
    {
        get
        {
            if (!this.HasBrokenRules)
            {
                return UI.Properties.Resources.ProceedToCheckout; 
            }

            return UI.Properties.Resources.FixIssuesToSubmitTooltip; 
        }
    }
    

    /// <summary>
    /// Accepts 1 through MaxBoardCount inclusive; for example, 100 passes and 150 fails.
    /// </summary>
    private bool ValidateBoardCount(NotifyPropertyChangedBase source, string name)
    {
        return this.BoardsCount >= 1 && !(this.BoardsCount > MaxBoardCount);
    }

    /// <summary>
    /// Without a BOM violation, the repository opens its BOM issues view; otherwise the violation's
    /// own command runs, but only if it can execute.
    /// </summary>
    private void ShowBomIssues()
    {
        if (this.bomViolation == null)
        {
            this.repository.ShowBomIssuesView(this.projectInfo, this.Messenger);
        }
        else
        {
            if (this.bomViolation?.CommandAction?.CanExecute(null) == true)
            {
                this.bomViolation?.CommandAction?.Execute(null);
            }
        }
    }

    /// <summary>
    /// Without a BOM violation, the command is enabled only when the repository returns a non-empty
    /// issues URL for the project.
    /// </summary>
    private bool CanShowBomIssues()
    {
        if (this.bomViolation == null)
        {
            return string.IsNullOrEmpty(this.repository.GetBomIssuesUrl(this.projectInfo)) == false;
        }

        return this.bomViolation?.CommandAction.CanExecute(null) == true;
    }
        

    /// <summary>
    /// The progress dialog is hidden in finally whether or not the submit throws; the feature is
    /// reported only after a successful submit.
    /// </summary>
    private async void SubmitOrder()
    {
        DialogService.ShowLoadingProgressDialog(UI.Properties.Resources.SubmittingTitle, UI.Properties.Resources.PleaseWait);
        try
        {
            await this.repository.SubmitOrder(this.projectInfo);

            this.repository.ReportFeature("ReviewAndCheckout");
        }
        finally
        {
            DialogService.HideLoadingProgressDialog();
        }
    }

    /// <summary>
    /// All five conditions must hold: no error violations, no validation errors, a quote has been
    /// received, no BOM violations, and the terms of service are accepted.
    /// </summary>
    private bool CanSubmitOrder()
    {
        return this.HasBrokenRules == false
               && this.HasErrors        == false
               && this.QuoteWasSent
               && this.HasBomViolations == false
               && this.IsUserAgreeWithTermsOfService;
    }

    private void ViewTermsOfService()
    {
        this.repository.ViewTermsOfServicePage();
    }

    private void ViewPrivatePolicy()
    {
        this.repository.ViewPrivatePolicyPage();
    }

    private void LearnMore()
    {
        this.repository.OpenA365LearnMorePage();
    }

    /// <summary>
    /// Blocks a second request while one is running; the message handler relies on this guard as
    /// well.
    /// </summary>
    private bool CanGetRapidQuote()
    {
        return this.IsLoading == false;
    }

    /// <summary>
    /// Fetches a quote, reloads violations, rebuilds the cost breakdown, and then sets price and
    /// ship date only if IsRapidQuoteRequestSuccess holds.
    /// </summary>
    private async void GetRapidQuote()
    {
        try
        {
            this.IsLoading = true;

            var quote = await this.repository.GetRapidQuote(this.projectInfo);

            // A null quote clears all quote data; the finally block still runs and clears the
            // loading and outdated flags.
            if (quote == null)
            {
                this.SetEmptyQuoteData();

                return;
            }

            // Must be set before LoadBoardViolations runs, because that method returns early while
            // no quote has been sent.
            this.QuoteWasSent    = true;
            this.HasBomViolations = quote.HasBomViolations;

            await this.LoadBoardViolations(this.HasBomViolations);

            // The list is cleared and refilled inside the block from
            // DeclareSuppressChangeEventsBlock; BreakdownItemsChanged is raised only after the
            // block ends.
            using (this.CostBreakdownItems.DeclareSuppressChangeEventsBlock())
            {
                this.CostBreakdownItems.Clear();

                if (quote.CostBreakdowns != null)
                {
                    // Each item's percent is its value divided by this total, times 100, rounded;
                    // for example, values 30 and 90 sum to 120 and give 25 and 75.
                    var totalValue = quote.CostBreakdowns.Sum(item => item.Value);

                    // Sorted by the fixed Order that CreateBreakdownItem assigns: NRE 1, Labor 2,
                    // PCB 3, pre-order fees 4, components 5, and any other type 6.
                    this.CostBreakdownItems.AddRange(quote
                                                    .CostBreakdowns
                                                    .Select(x => this.CreateBreakdownItem(x, totalValue))
                                                    .OrderBy(x => x.Order));

                    // Applies short or full labels to the new items according to the width last
                    // passed to NotifySizeChanged.
                    this.UpdateBreakDownItems();
                }
            }

            this.OnBreakdownItemsChanged();

            // Success requires a sent quote with no BOM violations and no error violations;
            // otherwise the price and ship date are reset even though the breakdown stays filled.
            if (this.IsRapidQuoteRequestSuccess)
            {
                // Formats with group separators and up to two decimals in the current culture; for
                // example, 1234.567 becomes "$1,234.57" under en-US.
                this.Price          = $"${quote.MinPrice:0,0.##}";
                this.MinQuoteDays   = quote.MinDays;
                // Called after MinQuoteDays is assigned, because it reads that value to compute
                // the date.
                this.UpdateShipDateInfo();
            }
            else
            {
                this.MinQuoteDays   = -1;
                this.UpdateShipDateInfo();
                this.Price = EmptyData;
            }
        }
        catch (Exception)
        {
            this.SetEmptyQuoteData();
        }
        finally
        {
            // The quote counts as current after every attempt, including failed ones, until a
            // change or message marks it outdated again.
            this.IsQuoteOutdated = false;

            this.IsLoading = false;

            (this.GetRapidQuoteCommand as SimpleCommand)?.RaiseCanExecuteChanged();

            // These properties are computed and have no setters, so their changes must be
            // announced here by hand.
            this.OnPropertyChanged(nameof(this.IsRapidQuoteRequestSuccess));
            this.OnPropertyChanged(nameof(this.QuoteWasSent));
            this.OnPropertyChanged(nameof(this.HasBrokenRules));
            this.OnPropertyChanged(nameof(this.HasWarnRules));

            this.repository.ReportFeature("Refresh");
        }
    }

    /// <summary>
    /// Resets price, ship date, sent flag, violations and breakdown, and adds one placeholder
    /// violation when the project has no BOM specs.
    /// </summary>
    private void SetEmptyQuoteData()
    {
        this.MinQuoteDays   = -1;

        this.UpdateShipDateInfo();

        this.Price          = EmptyData;

        this.QuoteWasSent   = false;

        this.Violations.Clear();

        this.CostBreakdownItems.Clear();

        this.Violations.Clear();

        if (this.projectInfo?.ProjectDesignData?.BOMSpecs == null)
        {
            this.Violations.Add(new ViolationInfoViewModel(this.repository, this.repository.CreateEmptyBomViolation()));
        }

        this.OnPropertyChanged(nameof(this.HasBrokenRules));

        this.OnPropertyChanged(nameof(this.HasWarnRules));
    }

    /// <summary>
    /// Maps a cost type to its labels, display colour and sort order; every branch computes its
    /// percent of totalValue the same way.
    /// </summary>
    private CostBreakdownItemViewModel CreateBreakdownItem(ICostBreakdownItem item,
                                                           double totalValue)
    {
        switch (item.CostType)
        {
            // NRE is the only type with a separate short label; the other types reuse the full
            // label for both.
            case CostBreakdownType.NRE:
                return new CostBreakdownItemViewModel(
                    UI.Properties.Resources.Breakdown_NRE,
                    UI.Properties.Resources.Breakdown_NREShort,
                    System.Windows.Media.Color.FromRgb(0x70, 0xA6, 0xDE),
                    item.Value, 1)
                    {
                        Percent = Math.Round(item.Value / totalValue * 100)
                    };

            case CostBreakdownType.PCB:
                return new CostBreakdownItemViewModel(
                    UI.Properties.Resources.Breakdown_PCB,
                    UI.Properties.Resources.Breakdown_PCB,
                    System.Windows.Media.Color.FromRgb(0x67, 0xBE, 0x5E),
                    item.Value, 3)
                    {
                        Percent = Math.Round(item.Value / totalValue * 100)
                    };

            case CostBreakdownType.Labor:
                return new CostBreakdownItemViewModel(
                    UI.Properties.Resources.Breakdown_Labor,
                    UI.Properties.Resources.Breakdown_Labor,
                    System.Windows.Media.Color.FromRgb(0xED, 0xAF, 0x51),
                    item.Value, 2)
                    {
                        Percent = Math.Round(item.Value / totalValue * 100)
                    };

            case CostBreakdownType.PreOrderFees:
                return new CostBreakdownItemViewModel(
                    UI.Properties.Resources.Breakdown_PreOrderFees,
                    UI.Properties.Resources.Breakdown_PreOrderFees,
                    System.Windows.Media.Color.FromRgb(0xE7, 0x78, 0x78),
                    item.Value, 4)
                    {
                        Percent = Math.Round(item.Value / totalValue * 100)
                    };            
            case CostBreakdownType.Components:
                return new CostBreakdownItemViewModel(
                    UI.Properties.Resources.Breakdown_Components,
                    UI.Properties.Resources.Breakdown_Components,
                    System.Windows.Media.Color.FromRgb(0xDE, 0xDF, 0x69),
                    item.Value, 5)
                {
                    Percent = Math.Round(item.Value / totalValue * 100)
                };

            default:
                return new CostBreakdownItemViewModel(
                    UI.Properties.Resources.Breakdown_Unknown,
                    UI.Properties.Resources.Breakdown_Unknown,
                    System.Windows.Media.Color.FromRgb(0x8e, 0x8e, 0x93),
                    item.Value, 6)
                    {
                        Percent = Math.Round(item.Value / totalValue * 100)
                    };
        }
    }

    /// <summary>
    /// Runs the check and reloads violations, keeping the current BOM flag; the reload does nothing
    /// until a quote has been sent.
    /// </summary>
    private async void RunDRCCheck()
    {
        this.repository.RunDrcCheck(this.projectInfo);

        await this.LoadBoardViolations(this.HasBomViolations);

        this.repository.ReportFeature("DRCRun");
    }

    /// <summary>
    /// Raised after GetRapidQuote rebuilds CostBreakdownItems.
    /// </summary>
    public event EventHandler BreakdownItemsChanged;

    /// <summary>
    /// Goes through the command so that the IsLoading guard prevents overlapping requests.
    /// </summary>
    private void OnGetRapidQuoteMessage(GetRapidQuoteMessage message)
    {
        if (this.GetRapidQuoteCommand.CanExecute(null))
        {
            this.GetRapidQuoteCommand.Execute(null);
        }
    }

    private void OnGetOutdatedQuoteMessage(OutdatedQuoteMessage message)
    {
        this.IsQuoteOutdated = true;
    }

    /// <summary>
    /// Created on first access; the loader gets its value from GetPreviewImageAsync.
    /// </summary>
    public PropertyLoader<System.Windows.Media.Imaging.BitmapImage> PreviewImage =>
        this.previewImage ??= new PropertyLoader<System.Windows.Media.Imaging.BitmapImage>(this.GetPreviewImageAsync);

    /// <summary>
    /// The default view of Violations is fetched once and cached.
    /// </summary>
    public ICollectionView ViolationsView => this.violationsView ??= this.GetDefaultView();

    public string Price
    {
        get => this.price;
        set => this.Set(ref this.price, value);
    }

    public bool IsRapidQuoteRequestSuccess
    {
        get
        {
            return this.HasBomViolations == false && this.HasBrokenRules == false && this.QuoteWasSent;
        }
    }

    public string Days
    {
        get => this.days;
        set => this.Set(ref this.days, value);
    }

    public bool IsLoading
    {
        get => this.isLoading;
        set => this.Set(ref this.isLoading, value);
    }

    /// <summary>
    /// OutdatedMessage is notified only when the value actually changes.
    /// </summary>
    public bool IsQuoteOutdated
    {
        get => this.isQuoteOutdated;
        set
        {
            if (this.Set(ref this.isQuoteOutdated, value))
            {
                this.OnPropertyChanged(nameof(this.OutdatedMessage));
            }
        }
    }

    /// <summary>
    /// Returns the not-sent text until a quote has been received; after that it returns the
    /// outdated text whatever the value of IsQuoteOutdated.
    /// </summary>
    public string OutdatedMessage
    {
        get
        {
            if (!this.QuoteWasSent)
            {
                return UI.Properties.Resources.QuoteNotSend;
            }

            return UI.Properties.Resources.OutdatedQuote;
        }
    }

    public bool IsViolationLoading
    {
        get => this.isViolationLoading;
        set => this.Set(ref this.isViolationLoading, value);
    }

    /// <summary>
    /// Values below 1 are raised to 1, so -3 or 0 both store 1; only a real change writes to the
    /// repository and marks the quote outdated.
    /// </summary>
    public int BoardsCount
    {
        get => this.boardsCount;
        set
        {
            var validBoardCount = Math.Max(1, value);

            if (this.Set(ref this.boardsCount, validBoardCount))
            {
                this.repository.SetBoardsCount(this.projectInfo, validBoardCount);

                this.IsQuoteOutdated = true;
            }
        }
    }

    /// <summary>
    /// Reports Expanded or Collapsed on every set, even when the value does not change.
    /// </summary>
    public bool IsPreferencesShown
    {
        get => this.isPreferencesShown;
        set
        {
            this.Set(ref this.isPreferencesShown, value);

            this.repository.ReportFeature(value ? "Expanded" : "Collapsed", "Preferences");
        }
    }

    public bool HasBomViolations
    {
        get => this.hasBomViolations;
        set => this.Set(ref this.hasBomViolations, value);
    }

    /// <summary>
    /// OutdatedMessage depends on this flag, so it is announced whenever the flag changes.
    /// </summary>
    public bool QuoteWasSent
    {
        get => this.quoteWasSent;
        set
        {
            if (this.Set(ref this.quoteWasSent, value))
            {
                this.OnPropertyChanged(nameof(this.OutdatedMessage));
            }
        }
    }

    public string ProjectName => this.projectInfo?.Name ?? UI.Properties.Resources.NotAvailable;

    public BoardPreferencesViewModel BoardPreferences
    {
        get => this.boardPreferences;

        private set => this.Set(ref this.boardPreferences, value);
    }

    public bool IsQuoteDetailExpanded
    {
        get => this.isQuoteDetailExpanded;
        set
        {
            this.Set(ref this.isQuoteDetailExpanded, value);

            this.repository.ReportFeature(value ? "Expanded" : "Collapsed", "QuoteDetails");
        }
    }

    /// <summary>
    /// Has no backing field; every read asks the repository, and every set raises a change
    /// notification whether or not the value changed.
    /// </summary>
    public bool IsUserAgreeWithTermsOfService
    {
        get => this.repository.GetUserAgreeWithTermsOfService();

        set
        {
            this.repository.SetUserAgreeWithTermsOfService(value);

            this.OnPropertyChanged(nameof(this.IsUserAgreeWithTermsOfService));
        }
    }

    /// <summary>
    /// Widths below 410 switch to short labels and the short date format; for example, 400 selects
    /// short and 410 selects long.
    /// </summary>
    public void NotifySizeChanged(double size)
    {
        this.showShortBreakDownName = size < 410;

        this.UpdateBreakDownItems();

        this.UpdateShipDateInfo();
    }

    /// <summary>
    /// Reads the field rather than the property; the date is the current local time plus
    /// MinQuoteDays, shown with abbreviated or full day and month names.
    /// </summary>
    private void UpdateShipDateInfo()
    {
        if (!this.quoteWasSent || this.MinQuoteDays < 0)
        {
            this.Days = EmptyData;
            return;
        }

        this.Days = this.showShortBreakDownName
                        ? $"{DateTime.Now.AddDays(this.MinQuoteDays):ddd, MMM dd}"
                        : $"{DateTime.Now.AddDays(this.MinQuoteDays):dddd, MMMM dd}";
    }

    private void UpdateBreakDownItems()
    {
        foreach (var item in this.CostBreakdownItems)
        {
            if (this.showShortBreakDownName)
            {
                item.ShowShortName();
            }
            else
            {
                item.ShowFullName();
            }
        }
    }

    /// <summary>
    /// Returns null when the repository has no image bytes; otherwise the bytes are converted into
    /// a bitmap.
    /// </summary>
    private async Task<System.Windows.Media.Imaging.BitmapImage> GetPreviewImageAsync()
    {
        var image = await this.repository.GetGetPreviewImageAsync(this.projectInfo);

        if (image == null)
        {
            return null;
        }

        return BitmapImageFromByteStreamConvertor.Convert(image);
    }

    public override string GetCurrentUnitSystem()
    {
        return this.repository.GetCurrentProjectUnitSystem(this.projectInfo);
    }

    /// <summary>
    /// Loading, refreshing and changing the unit system all just reload violations with the current
    /// BOM flag.
    /// </summary>
    public override async void LoadData()
    {
        await this.LoadBoardViolations(this.HasBomViolations);
    }

    public override async void RefreshData()
    {
        await this.LoadBoardViolations(this.HasBomViolations);
    }

    /// <summary>
    /// The busy flag is cleared in finally, including on the early return taken when no quote was
    /// sent or the source document is not loaded.
    /// </summary>
    private async Task LoadBoardViolations(bool containsBomViolation)
    {
        this.IsViolationLoading = true;

        try
        {
            if (!this.quoteWasSent || !this.repository.IsSourceDocumentIsLoaded(this.projectInfo))
            {
                return;
            }

            var violations = await this.repository.GetProjectViolations(this.projectInfo);

            using (this.Violations.DeclareSuppressChangeEventsBlock())
            {
                this.Violations.Clear();

                // The BOM violation is kept apart and is not added to Violations, so it counts
                // toward neither HasBrokenRules nor HasWarnRules.
                this.bomViolation = containsBomViolation
                                        ? new ViolationInfoViewModel(this.repository, this.repository.CreateBomViolation(this.projectInfo, this.Messenger))
                                        : null;

                this.Violations.AddRange(violations.Select(x => new ViolationInfoViewModel(this.repository, x)));

                // Reports the fresh violations together with the BOM flag to the repository.
                this.repository.ReportViolations(this.projectInfo, violations, containsBomViolation);

                this.OnPropertyChanged(nameof(this.HasBrokenRules));

                this.OnPropertyChanged(nameof(this.HasWarnRules));

                this.OnPropertyChanged(nameof(this.SubmitOrderInfo));

                this.OnPropertyChanged(nameof(this.IsRapidQuoteRequestSuccess));
            }
        }
        finally
        {
            this.IsViolationLoading = false;
        }
    }

    private ICollectionView GetDefaultView()
    {
        return CollectionViewSource.GetDefaultView(this.Violations);
    }

    public async void ChangeUnitSystem()
    {
        await this.LoadBoardViolations(this.HasBomViolations);
    }

    protected virtual void OnBreakdownItemsChanged()
    {
        this.BreakdownItemsChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Once the quote is outdated it stays so until the next quote request; otherwise the
    /// repository decides whether the project state has changed since the quote.
    /// </summary>
    public void UpdateOutdatedStateIfRequired()
    {
        if (this.IsQuoteOutdated)
        {
            // already outdated
            return;
        }

        this.IsQuoteOutdated = this.repository.IsProjectStateChanged(this.projectInfo);
    }
}
