/*
 * Presents one stored simulation result and drives its inline name and description editing,
 * locking, loading, showing and deletion. The read-only properties pass through to the
 * SimulationResult model, and each command records a user-interface feature and hands the work to
 * the repository. Editing works as a small state machine: starting a name or description edit
 * turns the other flag off, and submitting either one turns both flags off before the new text is
 * checked. The properties derived from the description are re-raised together after a description
 * change, because a binding sees only the property names that are raised.
 */
using System;
using System.Globalization;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Simulation.Common.DocumentViews.Helpers;
using Melnotro.Simulation.Common.DocumentViews.Models.Results;
using Melnotro.Simulation.Common.DocumentViews.Properties;
using Melnotro.Simulation.Common.DocumentViews.Repositories;
using Melnotro.Simulation.Common.DocumentViews.Views.Behaviors;

namespace Melnotro.Simulation.Common.DocumentViews.ViewModels.Results;

public class SimulationResultViewModel : NotifyPropertyChangedBase
{
    private readonly SimulationResult model;
    private readonly IRepository repository;
    private ICommand resultCommand;
    private ICommand loadCommand;
    private ICommand renameCommand;
    private ICommand deleteCommand;
    private ICommand changeDescriptionCommand;
    private ICommand submitNameResultChangeCommand;
    private ICommand submitDescriptionResultChangeCommand;

    private bool isNameEditing;
    private bool isDescriptionEditing;

    public SimulationResultViewModel(SimulationResult model, IRepository repository)
    {
        this.model = model;
        this.repository = repository;
    }

    public SimulationResultType Type => this.model.Type;

    public string Name => this.model.Name;

    public string Description => this.model.Description;

    /// <summary>
    /// Gets simulation result description
    /// </summary>
    /// <returns> custom description, if one exists, otherwise known profile description</returns>
    public string DisplayDescription =>
        string.IsNullOrEmpty(this.model.Description) ? this.model.DefaultDescription : this.model.Description;

    /// <summary>
    /// The stored time is converted to local time and formatted with the invariant culture: an
    /// English month abbreviation, a two-digit day and a 12-hour time with AM or PM, whatever the
    /// user's culture.
    /// </summary>
    public string Date =>
        this.model.Date.LocalDateTime.ToString("MMM dd, hh:mm tt", CultureInfo.InvariantCulture);

    public bool IsLocked
    {
        get
        {
            return this.model.IsLocked;
        }

        // The model flag is set before OnLockChanged runs, so the repository's LockResult sees the
        // new value.
        set
        {
            this.model.IsLocked = value;
            this.OnPropertyChanged(nameof(this.IsLocked));
            this.OnLockChanged();
        }
    }

    public bool IsNameEditing
    {
        get
        {
            return this.isNameEditing;
        }

        set
        {
            this.isNameEditing = value;
            this.OnPropertyChanged(nameof(this.IsNameEditing));
        }
    }

    public bool IsDescriptionEditing
    {
        get
        {
            return this.isDescriptionEditing;
        }

        set
        {
            this.isDescriptionEditing = value;
            this.OnPropertyChanged(nameof(this.IsDescriptionEditing));
        }
    }

    /// <summary>
    /// Used to manage layout and to determine if Description should be visible.
    /// </summary>
    public bool HasDescription => !string.IsNullOrEmpty(this.DisplayDescription) || this.IsDescriptionEditing;

    /// <summary>
    /// True only for a user-entered description, unlike HasDescription, which also counts the
    /// default description.
    /// </summary>
    public bool HasCustomDescription => !string.IsNullOrEmpty(this.Description);

    /// <summary>
    /// Re-raises IsLocked so that bindings read it again from the model.
    /// </summary>
    public void UpdateStatus()
    {
        this.OnPropertyChanged(nameof(this.IsLocked));
    }

    /// <summary>
    /// The can-execute check asks the repository each time the command is queried, so availability
    /// follows the repository's state.
    /// </summary>
    public ICommand ResultCommand =>
        this.resultCommand ?? (this.resultCommand = new SimpleCommand(this.OnShowResult, this.CanShowResult));

    public ICommand LoadCommand =>
        this.loadCommand ?? (this.loadCommand = new SimpleCommand(this.OnLoad));

    public ICommand RenameCommand =>
        this.renameCommand ?? (this.renameCommand = new SimpleCommand(this.OnRename));

    public ICommand ChangeDescriptionCommand =>
        this.changeDescriptionCommand ??
        (this.changeDescriptionCommand = new SimpleCommand(this.OnChangeDescription));

    public ICommand SubmitNameResultChangeCommand =>
        this.submitNameResultChangeCommand ??
        (this.submitNameResultChangeCommand = new RelayCommand<string>(this.OnSubmitNameResultChanges));

    public ICommand SubmitDescriptionResultChangeCommand =>
        this.submitDescriptionResultChangeCommand ??
        (this.submitDescriptionResultChangeCommand =
            new RelayCommand<string>(this.OnSubmitDescriptionResultChanges));

    public ICommand DeleteCommand =>
        this.deleteCommand ?? (this.deleteCommand = new SimpleCommand(this.OnDelete));

    private void OnShowResult()
    {
        Utils.TrackUserInterfaceFeature("Result.Show Results");
        this.repository.ShowResult(this.model);
    }

    private bool CanShowResult()
    {
        return this.repository.CanShowResult(this.model);
    }

    private void OnSubmitNameResultChanges(string newName)
    {
        this.IsNameEditing = false;
        this.IsDescriptionEditing = false;
        // The InvalidData sentinel from the text box behavior means no usable text was submitted;
        // the model name changes only if the repository accepts the rename.
        if (newName != SubmitDataTextBoxBehavior.InvalidData &&
            this.repository.RenameResult(this.model, newName))
        {
            this.model.Name = newName;
            this.OnPropertyChanged(nameof(this.Name));
        }
    }

    private void OnSubmitDescriptionResultChanges(string newDescription)
    {
        this.IsNameEditing = false;
        this.IsDescriptionEditing = false;
        // Unlike a rename, the repository call's result is not checked. The model description is
        // updated for any text other than the sentinel, including empty text, which makes
        // DisplayDescription fall back to the default.
        if (newDescription != SubmitDataTextBoxBehavior.InvalidData)
        {
            this.repository.SetResultDescription(this.model, newDescription);
            this.model.Description = newDescription;
            this.OnPropertyChanged(nameof(this.Description));
            this.OnPropertyChanged(nameof(this.DisplayDescription));
            this.OnPropertyChanged(nameof(this.HasDescription));
            this.OnPropertyChanged(nameof(this.HasCustomDescription));
        }
    }

    private void OnLoad()
    {
        Utils.TrackUserInterfaceFeature("Result.Load Profile");
        this.repository.LoadProfile(this.model);
    }

    private void OnRename()
    {
        Utils.TrackUserInterfaceFeature("Result.Edit Title");
        // Turning description editing off first keeps only one field in edit mode.
        this.IsDescriptionEditing = false;
        this.IsNameEditing = true;
    }

    private void OnChangeDescription()
    {
        Utils.TrackUserInterfaceFeature("Result.Edit Description");
        this.IsNameEditing = false;
        this.IsDescriptionEditing = true;
        // HasDescription depends on IsDescriptionEditing, so it is raised here to show the
        // description area even when there is no description yet.
        this.OnPropertyChanged(nameof(this.HasDescription));
    }

    private void OnDelete()
    {
        Utils.TrackUserInterfaceFeature("Result.Delete");
        // Only the repository is told; this view model changes none of its own state.
        this.repository.RemoveResult(this.model);
    }

    /// <summary>
    /// Called from the IsLocked setter on every assignment, including one that leaves the value
    /// unchanged.
    /// </summary>
    private void OnLockChanged()
    {
        Utils.TrackUserInterfaceFeature("Result.Lock");
        this.repository.LockResult(this.model);
    }
}
