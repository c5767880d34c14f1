namespace Melnotro.Controls.Wpf.Dialogs
{
    /// <summary>
    /// The base of a dialog's content view model: it tells its view of changed properties (as
    /// NotifyPropertyChangedBase does). In no file; its one user is 008's invitation result.
    /// </summary>
    public abstract class ViewModelBase : NotifyPropertyChangedBase
    {
    }
}
