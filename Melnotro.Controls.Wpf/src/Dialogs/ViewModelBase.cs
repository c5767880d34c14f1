namespace Melnotro.Controls.Wpf.Dialogs
{
    /// <summary>
    /// Base of the dialogs' and panels' view models: property change notification and its Set helpers.
    /// </summary>
    public abstract class ViewModelBase : NotifyPropertyChangedBase
    {
    }
}
