using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Rt_Comments.Interfaces;
using RT_Outputs;

namespace Melnotro.Comments.Exporter.UI.ViewModels;

/// <summary>
/// The export settings dialog of an output job: the entire design and original screenshots
/// included or not and the period of the comments, edited on a copy; OK writes them to the
/// settings and closes with true, Cancel closes with false and leaves the settings as they were.
/// A period whose start is after its end cannot be applied.
/// </summary>
public class ExportSettingsDialogViewModel : NotifyPropertyChangedBase
{
    private readonly IExportCommentsSettings settings;
    private bool includeEntireDesign;
    private bool includeOriginalScreenshot;
    private DateTime? periodFrom;
    private DateTime? periodTo;

    public ExportSettingsDialogViewModel(IExportCommentsSettings settings, string managedProjectGuid, string vaultGuid, IOutputGenerator outputGenerator)
    {
        this.settings = settings;
        ManagedProjectGuid = managedProjectGuid;
        VaultGuid = vaultGuid;
        OutputGenerator = outputGenerator;
        includeEntireDesign = settings.GetIncludeEntireDesign();
        includeOriginalScreenshot = settings.GetIncludeOriginalScreenshot();
        periodFrom = ToDate(settings.GetPeriodFrom());
        periodTo = ToDate(settings.GetPeriodTo());
        OkCommand = new SimpleCommand(Apply, CanApply);
        CancelCommand = new SimpleCommand(() => CloseRequested?.Invoke(this, false));
    }

    /// <summary>Raised with the dialog's result when it is to close.</summary>
    public event EventHandler<bool> CloseRequested;

    /// <summary>The project, vault and output job the settings are edited for.</summary>
    public string ManagedProjectGuid { get; }

    public string VaultGuid { get; }

    public IOutputGenerator OutputGenerator { get; }

    public bool IncludeEntireDesign
    {
        get => includeEntireDesign;
        set => Set(ref includeEntireDesign, value);
    }

    public bool IncludeOriginalScreenshot
    {
        get => includeOriginalScreenshot;
        set => Set(ref includeOriginalScreenshot, value);
    }

    public DateTime? PeriodFrom
    {
        get => periodFrom;
        set => Set(ref periodFrom, value);
    }

    public DateTime? PeriodTo
    {
        get => periodTo;
        set => Set(ref periodTo, value);
    }

    public ICommand OkCommand { get; }

    public ICommand CancelCommand { get; }

    private bool CanApply() => PeriodFrom == null || PeriodTo == null || PeriodFrom <= PeriodTo;

    private void Apply()
    {
        if (!CanApply())
            return;
        settings.SetIncludeEntireDesign(IncludeEntireDesign);
        settings.SetIncludeOriginalScreenshot(IncludeOriginalScreenshot);
        settings.SetPeriodFrom(PeriodFrom?.ToOADate() ?? 0);
        settings.SetPeriodTo(PeriodTo?.ToOADate() ?? 0);
        CloseRequested?.Invoke(this, true);
    }

    private static DateTime? ToDate(double value) => value == 0 ? null : DateTime.FromOADate(value);
}
