/*
 * Backs a yes/no prompt that shows Question and Details. Yes and No store their choice in Result,
 * and a changed Result sets DialogResult to true, which raises OnDialogResultSet with that value.
 * Either answer therefore closes with DialogResult true, and callers read Result for the choice.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Melnotro.Dxp.Classes.Wpf;
using Melnotro.Controls.Wpf;
using Melnotro.VersionControl.Contracts.Interfaces.ViewModels;
using Melnotro.VersionControl.Contracts.Models.Dialogs;
using NotifyPropertyChangedBase = Melnotro.Dxp.Classes.Wpf.NotifyPropertyChangedBase;

namespace Melnotro.VersionControl.Wpf.ViewModels;

public class YesNoDialogViewModel : NotifyPropertyChangedBase, IYesNoDialogViewModel, IDialogViewModel
{
    private string question;
    private string details;
    private bool? dialogResult;
    private MultipleChoiceResult result;

    public event EventHandler<WpfServerDialogResultArgs> OnDialogResultSet;

    public bool? DialogResult
    {
        get => dialogResult;
        set
        {
            // The event is raised only when Set returns true.
            if (Set(ref dialogResult, value))
            {
                OnDialogResultSet?.Invoke(this, new WpfServerDialogResultArgs(value));
            }
        }
    }

    public MultipleChoiceResult Result
    {
        get => result;
        set
        {
            // Choosing the value Result already holds, including its initial default, leaves
            // DialogResult and the event untouched.
            if (Set(ref result, value))
            {
                DialogResult = true;
            }
        }
    }

    public ICommand YesToAllCommand { get; private set; }

    public ICommand YesCommand { get; private set; }

    public ICommand NoCommand { get; private set; }

    public string Question
    {
        get => question;
        set => Set(ref question, value);
    }

    public string Details
    {
        get => details;
        set => Set(ref details, value);
    }

    public YesNoDialogViewModel()
    {
        InitializeCommands();
    }

    /// <summary>
    /// Only Yes and No are assigned here; both ignore their parameter and have no CanExecute
    /// predicate.
    /// </summary>
    private void InitializeCommands()
    {
        YesCommand = new RelayCommand<object>(_ => Result = MultipleChoiceResult.Yes);
        NoCommand = new RelayCommand<object>(_ => Result = MultipleChoiceResult.No);
    }
}
