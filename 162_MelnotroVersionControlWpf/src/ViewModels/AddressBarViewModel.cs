/*
 * Holds the address bar's state: the folder shown, a flag for SVN database library documents, and
 * the hide switch. The hide switch has no field of its own and reads and writes the preference
 * directly. Changing it raises PropertyChanged and then HideProjectFilesNotInProjectChanged with
 * the old and new values.
 */
using Melnotro.Controls.Wpf;
using NotifyPropertyChangedBase = Melnotro.Dxp.Classes.Wpf.NotifyPropertyChangedBase;

namespace Melnotro.VersionControl.Wpf.ViewModels;

/// <summary>
/// The storage manager's address bar: the folder shown and the switch that hides the files the
/// project does not hold (kept in the preferences).
/// </summary>
public class AddressBarViewModel : NotifyPropertyChangedBase, IAddressBarViewModel
{
    private readonly IVcsPreferences vcsPreferences;
    private string currentFolder;
    private bool documentIsSVNDBLibRelated;

    public AddressBarViewModel(IVcsPreferences vcsPreferences)
    {
        this.vcsPreferences = vcsPreferences;
    }

    public event EventHandler<ValueChangedEventArgs<bool>> HideProjectFilesNotInProjectChanged;

    public string CurrentFolder
    {
        get => currentFolder;
        set => Set(ref currentFolder, value);
    }

    public bool HideProjectFilesNotInProject
    {
        get => vcsPreferences.GetHideNotInProject();
        set
        {
            var oldValue = HideProjectFilesNotInProject;
            // Equal values return early, so setting the same value writes nothing and raises no
            // event.
            if (oldValue == value)
                return;
            vcsPreferences.SetHideNotInProject(value);
            OnPropertyChanged();
            HideProjectFilesNotInProjectChanged?.Invoke(this, new ValueChangedEventArgs<bool>(oldValue, value));
        }
    }

    public bool DocumentIsSVNDBLibRelated
    {
        get => documentIsSVNDBLibRelated;
        set => Set(ref documentIsSVNDBLibRelated, value);
    }
}
