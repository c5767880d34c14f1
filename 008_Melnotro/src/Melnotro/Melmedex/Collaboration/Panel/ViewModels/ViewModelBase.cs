using Melnotro.Controls.Wpf;

namespace Melnotro.Melmedex.Collaboration.Panel.ViewModels
{
    /// <summary>
    /// The base of the panel's item view models (a change application, an invitation's result): it
    /// tells its view of changed properties as NotifyPropertyChangedBase does (in no file; written
    /// from its two users).
    /// </summary>
    public abstract class ViewModelBase : NotifyPropertyChangedBase
    {
    }
}
