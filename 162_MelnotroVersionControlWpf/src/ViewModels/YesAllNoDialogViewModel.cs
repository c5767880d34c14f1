/*
 * Drives a three-choice prompt. Each command stores its choice in Result, and a changed Result
 * sets DialogResult to true, which raises OnDialogResultSet. So every button, No included, ends
 * with DialogResult true, and Result carries the actual choice.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Melnotro.Dxp.Classes.Wpf;
using Melnotro.Controls.Wpf;
using Melnotro.VersionControl.Contracts.Models.Dialogs;
using Melnotro.VersionControl.Contracts.Interfaces.ViewModels;
using NotifyPropertyChangedBase = Melnotro.Dxp.Classes.Wpf.NotifyPropertyChangedBase;

namespace Melnotro.VersionControl.Wpf.ViewModels;

public class YesAllNoDialogViewModel : NotifyPropertyChangedBase, IYesAllNoDialogViewModel, IDialogViewModel
{
    private string message;
    private bool? dialogResult;
    private MultipleChoiceResult result;

    public event EventHandler<WpfServerDialogResultArgs> OnDialogResultSet;

    public string Message
    {
        get => message;
        set => Set(ref message, value);
    }

    public bool? DialogResult
    {
        get => dialogResult;
        set
        {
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
            // Choosing the value Result already holds, including its initial default, does not set
            // DialogResult.
            if (Set(ref result, value))
            {
                DialogResult = true;
            }
        }
    }

    public ICommand YesToAllCommand { get; private set; }

    public ICommand YesCommand { get; private set; }

    public ICommand NoCommand { get; private set; }

    public YesAllNoDialogViewModel()
    {
        InitializeCommands();
    }

    /// <summary>
    /// The commands ignore their parameter and have no CanExecute predicate, so they are always
    /// enabled.
    /// </summary>
    private void InitializeCommands()
    {
        YesToAllCommand = new RelayCommand<object>(_ => Result = MultipleChoiceResult.YesToAll);
        YesCommand = new RelayCommand<object>(_ => Result = MultipleChoiceResult.Yes);
        NoCommand = new RelayCommand<object>(_ => Result = MultipleChoiceResult.No);
    }
}
