/*
 * Exposes the print-area part of the settings to the view: whether the entire sheet is printed,
 * the corner coordinates of a specific area, and the unit label. Each setter goes through
 * SetAndRun, which writes the model, raises change notices and then pushes the value to the
 * repository. Only when the value really changed is a PreviewSettingsChangedNotificationMessage
 * sent, so the preview redraws only for real edits. Picking an area interactively is handed to the
 * repository, after which all area properties are announced again. A UnitsChangedMessage
 * subscription keeps the unit label current.
 */
using System.Linq.Expressions;
using System.Windows.Input;
using Melnotro.Common.Dialogs.Common.Enums;
using Melnotro.Common.Dialogs.Common.Infrastructure;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Messages;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Models;
using Melnotro.Common.Dialogs.Properties;
using Melnotro.Common.Dialogs.PrintPreviewDialog.ViewModels;
using Melnotro.Controls.Wpf;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.ViewModels;
/// <summary>
/// Implements the logic to display/changing area to print settings
/// </summary>
public class AreaToPrintSettingsViewModel : BaseSettingsBlockViewModel<AreaToPrintSettings>
{
    private ICommand selectAreaCommand;

    public AreaToPrintSettingsViewModel(
        AreaToPrintSettings model,
        IPrintSettingsRepository repository,
        IPrintPreviewViewModelFactory factory)
        : base(model, repository, factory)
    { }

    /// <summary>
    /// Metric gives the Units_Metric resource text; any other unit system gives Units_Imperial.
    /// </summary>
    public string Units => UnitSystem == Common.Enums.Units.Metric
        ? Properties.Resources.Units_Metric
        : Properties.Resources.Units_Imperial;

    public Units UnitSystem => Repository.Units;

    /// <summary>
    /// Null when the repository does not implement IValueConverter.
    /// </summary>
    public IValueConverter ValueConverter => Repository as IValueConverter;

    public bool EntireSheet
    {
        get => Model.EntireSheet;
        set
        {
            // Writing the value the model already holds makes SetAndRun return false, so neither
            // the repository nor the messenger is called; for example, setting false while
            // EntireSheet is already false does nothing.
            if (SetAndRun(model => model.EntireSheet, value, Repository.SetEntireSheet))
            {
                Factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
            }
        }
    }

    public int TopRightPointX
    {
        get => Model.TopRightPointX;
        set
        {
            if (SetAndRun(model => model.TopRightPointX, value, Repository.SetTopRightPointX))
            {
                Factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
            }
        }
    }

    public int TopRightPointY
    {
        get => Model.TopRightPointY;
        set
        {
            if (SetAndRun(model => model.TopRightPointY, value, Repository.SetTopRightPointY))
            {
                Factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
            }
        }
    }

    public int BottomLeftPointX
    {
        get => Model.BottomLeftPointX;
        set
        {
            if (SetAndRun(model => model.BottomLeftPointX, value, Repository.SetBottomLeftPointX))
            {
                Factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
            }
        }
    }

    public int BottomLeftPointY
    {
        get => Model.BottomLeftPointY;
        set
        {
            if (SetAndRun(model => model.BottomLeftPointY, value, Repository.SetBottomLeftPointY))
            {
                Factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
            }
        }
    }

    /// <summary>
    /// Created on first access and then reused; it is enabled only while EntireSheet is false, and
    /// the owner window it receives is passed on to the repository.
    /// </summary>
    public ICommand SelectAreaCommand => selectAreaCommand ??= new RelayCommand<Window>(SelectAreaExecuted, CanSelectArea);

    public override void Invalidate()
    {
        // An empty property name tells bindings that every property changed, so all bound values
        // are read again.
        OnPropertyChanged(string.Empty);
    }

    protected override void SubscribeMessenger()
    {
        base.SubscribeMessenger();
        Factory.Messenger.Register<UnitsChangedMessage>(this, OnUnitsChangedMessage);
    }

    protected override void UnsubscribeMessenger()
    {
        Factory.Messenger.Unregister<UnitsChangedMessage>(this, OnUnitsChangedMessage);
        base.UnsubscribeMessenger();
    }

    private void OnUnitsChangedMessage(UnitsChangedMessage obj)
    {
        // Only the unit text and unit system are announced here; the coordinate properties are not
        // re-raised.
        OnPropertyChanged(nameof(Units));
        OnPropertyChanged(nameof(UnitSystem));
    }

    public override bool IsValid
    {
        get
        {
            // Any combination of values is accepted, so this block never fails validation.
            return true;
        }
    }

    private bool CanSelectArea(Window owner) => !EntireSheet;

    private void SelectAreaExecuted(Window owner)
    {
        // The repository receives the Model itself instead of going through these setters, so no
        // change notices fire on their own and they are raised by hand below; a false result
        // announces and sends nothing.
        if (Repository.SelectSpecificArea(owner, Model))
        {
            OnPropertyChanged(nameof(EntireSheet));
            OnPropertyChanged(nameof(TopRightPointX));
            OnPropertyChanged(nameof(TopRightPointY));
            OnPropertyChanged(nameof(BottomLeftPointX));
            OnPropertyChanged(nameof(BottomLeftPointY));

            Factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
        }
    }
}
