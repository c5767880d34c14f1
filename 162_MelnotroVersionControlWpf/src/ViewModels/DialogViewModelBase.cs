using System.Windows.Input;
using Melnotro.Controls.Wpf;
using NotifyPropertyChangedBase = Melnotro.Dxp.Classes.Wpf.NotifyPropertyChangedBase;

namespace Melnotro.VersionControl.Wpf.ViewModels;

/// <summary>
/// The view model of an OK / Cancel dialog: setting the result closes the dialog (its
/// OnDialogResultSet), OK only while <see cref="CanAccept"/> allows it.
/// </summary>
public abstract class DialogViewModelBase : NotifyPropertyChangedBase, IDialogViewModel
{
    private bool? dialogResult;

    public event EventHandler<WpfServerDialogResultArgs> OnDialogResultSet;

    protected DialogViewModelBase()
    {
        OKCommand = new RelayCommand<object>(_ => Accept(), _ => CanAccept());
        CancelCommand = new RelayCommand<object>(_ => DialogResult = false);
    }

    public ICommand OKCommand { get; }

    public ICommand CancelCommand { get; }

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

    protected virtual bool CanAccept() => true;

    protected virtual void Accept() => DialogResult = true;
}
